// Stand-in for the AdMob Android plug-in: there is no ad service here, so a banner request is
// only written to the log.
using UnityEngine;

public enum AdMobAndroidAd { Banner }

public enum AdMobAdPlacement { BOTTOM_CENTER }

public static class AdMobAndroid
{
    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) =>
        Debug.Log("AdMob: " + type + " requested at " + placement + " for " + adUnitId + " (no ad service)");
}
