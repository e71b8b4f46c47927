/*
 * Shows a random entry of hint_data every two seconds, but only if the static enableHints was set
 * before Start; each showHint run starts the next one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class Hint_Populate_Data : MonoBehaviour {
    public String[] hint_data;
    public int display_hintNumber, previousHint;

    public static bool enableHints = false;

    void Start(){
        if (enableHints) {
            previousHint = -1;
			StartCoroutine (showHint ());
		}
    }

    IEnumerator showHint(){
        display_hintNumber = UnityEngine.Random.Range(0, hint_data.Length);
        // A repeat of the last index waits one frame and draws again; hint_data needs at least one
        // entry, since Range(0, 0) returns 0.
        if (display_hintNumber != previousHint) {
			GetComponent<Text> ().text = "Hint: " + (hint_data [display_hintNumber]);
            previousHint = display_hintNumber;
            yield return new WaitForSeconds(2.0f);
            StartCoroutine(showHint());
        }
        else{
            yield return null;
            StartCoroutine(showHint());
        }
    }
}
