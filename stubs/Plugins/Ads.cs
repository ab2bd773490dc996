// Stand-ins for the ad plug-ins: AdColony (rewarded video), WPresage (interstitial) and the
// GoogleMobileAds.Api namespace with GoogleMobileAdsScript (AdMob interstitials). They print what
// the device would show, with Debug.Log.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An AdMob interstitial: loading and showing are printed.
    /// </summary>
    public class InterstitialAd
    {
        readonly string unitId;

        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd() { Debug.Log("[Ads] interstitial requested " + unitId); }

        public void Show() { Debug.Log("[Ads] interstitial shown " + unitId); }
    }
}

/// <summary>
/// The AdMob helper object, created on first use and kept across levels.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
    static GoogleMobileAdsScript me;

    public static GoogleMobileAdsScript Me
    {
        get
        {
            if (me == null)
            {
                GameObject go = new GameObject("GoogleMobileAdsScript");
                DontDestroyOnLoad(go);
                me = go.AddComponent<GoogleMobileAdsScript>();
            }
            return me;
        }
    }

    public void RequestInterstitial(string adUnitId) { new GoogleMobileAds.Api.InterstitialAd(adUnitId).LoadAd(); }

    public void ShowInterstitial(string adUnitId) { new GoogleMobileAds.Api.InterstitialAd(adUnitId).Show(); }
}

/// <summary>
/// AdColony rewarded video: a video is always available, and showing one finishes it at once.
/// </summary>
public static class AdColony
{
    public delegate void VideoFinishedDelegate(bool adWasShown);

    public static VideoFinishedDelegate OnVideoFinished;

    public static void Configure(string version, string appId, params string[] zoneIds) { Debug.Log("[Ads] AdColony configured"); }

    public static bool IsVideoAvailable(string zoneId) { return true; }

    public static void ShowVideoAd(string zoneId)
    {
        Debug.Log("[Ads] video shown " + zoneId);
        if (OnVideoFinished != null)
        {
            OnVideoFinished(true);
        }
    }
}

/// <summary>
/// WPresage interstitials: no ad is ever found.
/// </summary>
public static class WPresage
{
    public interface IADHandler
    {
        void OnAdNotFound();
    }

    public static void Initialize() { Debug.Log("[Ads] Presage initialized"); }

    public static void AdToServe(string type, IADHandler handler)
    {
        Debug.Log("[Ads] Presage " + type + " asked");
        handler.OnAdNotFound();
    }
}
