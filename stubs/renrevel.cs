// Stand-in for the ad service, which is not rebuilt: each request is printed and recorded so a
// caller can see it; nothing is shown and nothing is paid.
using System;
using System.Collections.Generic;

public static class renrevel
{
    public enum TeldetixAdPostion { TOP_CENTER, TOP_RIGHT }

    public static List<string> requests = new List<string>();

    public static void ShowAddBanner(TeldetixAdPostion position) { Request("banner " + position); }
    public static void ShowInterstitial() { Request("interstitial"); }
    public static void ShowUnityAd() { Request("unity ad"); }

    static void Request(string ad)
    {
        requests.Add(ad);
        Console.WriteLine("ad: " + ad);
    }
}
