// Stand-ins for the ad and notification plug-ins. No ad network is reached: an interstitial only
// prints a line that it would show here, and is counted. The two components are empty: the scripts
// only hold them in fields.
using System;

public static class AdMediator
{
    public static int shown;

    public static void showInterstitial()
    {
        shown++;
        Console.WriteLine("ad: an interstitial would show here");
    }
}

public class CustomInterstitialAds : UnityEngine.MonoBehaviour { }

public class CustomNotifications : UnityEngine.MonoBehaviour { }
