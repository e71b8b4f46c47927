/*
 * Two static integers, HouseNo and doorNo, readable and settable from anywhere.
 */
using UnityEngine;

public class GameConstants {

    public static int HouseNo;
    public static int doorNo;

}
