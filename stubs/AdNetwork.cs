// Stand-in for the ad network SDK (the Settings asset names ironSource and AdMob). There is no network
// here, so no rewarded video is ever ready; only a test's own call to SetVideoReady makes one ready,
// and a shown video then reports that it was watched.
using System;
using UnityEngine;

public static class AdNetwork
{
    internal static bool videoReady;

    public static void SetVideoReady(bool ready) { videoReady = ready; }

    public static bool IsRewardedVideoReady() { return videoReady; }

    public static void ShowRewardedVideo(string placement, Action<bool> onClosed)
    {
        Debug.Log("ad: rewarded video " + placement + " shown");
        videoReady = false;
        onClosed(true);
    }

    public static void TrackPoint(string point) { Debug.Log("ad: point " + point); }
}
