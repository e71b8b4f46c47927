// Stand-in for the ad service (ConsoliAds and its two helper classes). No ads exist here: each call
// prints what it was asked. A rewarded video is never shown, so no reward ever comes from it.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    /// <summary>The store addresses the service's settings would hold; the start sets them.</summary>
    public string rateUsURL, moreFunURL;

    public void LogScreen(string screen) { Console.WriteLine("Ads: log screen: " + screen); }
    public string RateUsURL() { return rateUsURL; }
    public string MoreFunURL() { return moreFunURL; }
}

public static class ConsoliPELDERIXUtills
{
    public static void showAd(int scene) { Console.WriteLine("Ads: interstitial " + scene + " asked, none shown"); }
    public static void showBanner() { Console.WriteLine("Ads: banner asked, none shown"); }
    public static void showExitAd() { Console.WriteLine("Ads: exit ad asked, none shown"); }
    public static void logScreen(string screen) { Console.WriteLine("Ads: log screen: " + screen); }
    public static void showRewardedVideo() { Console.WriteLine("Ads: rewarded video asked, none available"); }

    /// <summary>Records the removal where the menu reads it.</summary>
    public static void removeAds()
    {
        Console.WriteLine("Ads: removed");
        PlayerPrefs.SetInt("RemoveAds", 1);
    }
}

public static class ConsoliGSSUtills
{
    public static void logScreen(string screen) { Console.WriteLine("Ads: log screen: " + screen); }
    public static void hideBanner() { Console.WriteLine("Ads: banner hidden"); }
    public static void showAd(int scene) { Console.WriteLine("Ads: interstitial " + scene + " asked, none shown"); }
}
