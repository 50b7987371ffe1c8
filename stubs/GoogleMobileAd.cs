// Stand-in for the mobile ads plugin (not the plugin's code): no network; it keeps one
// interstitial ready once loaded, counts the ones shown and prints each ad it shows.
using UnityEngine;

public class GoogleMobileAdBanner
{
    readonly TextAnchor anchor;
    readonly GADBannerSize size;

    public GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        this.anchor = anchor;
        this.size = size;
        Debug.Log("Ad banner created: " + anchor + ", " + size);
    }

    public void Show() { Debug.Log("Ad banner shown: " + anchor + ", " + size); }
}

public static class GoogleMobileAd
{
    public static bool IsInterstitialReady;
    public static int interstitialsShown;

    public static void Init() { }

    public static void LoadInterstitialAd() { IsInterstitialReady = true; }

    public static void ShowInterstitialAd()
    {
        if (!IsInterstitialReady) return;
        IsInterstitialReady = false;
        interstitialsShown++;
        Debug.Log("Interstitial ad shown (" + interstitialsShown + " so far)");
    }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return new GoogleMobileAdBanner(anchor, size); }
}
