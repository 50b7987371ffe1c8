/*
 * Initializes the Google Mobile Ads plugin, preloads an interstitial and shows a smart banner at
 * the top center when the object starts.
 */
using UnityEngine;

public class AdvertisementController : MonoBehaviour {

	void Start () {
		GoogleMobileAd.Init ();
		GoogleMobileAd.LoadInterstitialAd ();
		GoogleMobileAdBanner adBnr = GoogleMobileAd.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
		adBnr.Show ();
	}
	
	void Update () {
	
	}

	public void ShowInterstitialAd() {
		if (GoogleMobileAd.IsInterstitialReady) {
			GoogleMobileAd.ShowInterstitialAd();
			// Loads the next interstitial right after showing one, so a later call can find it
			// ready; if none is ready, the call does nothing.
			GoogleMobileAd.LoadInterstitialAd();
		}
	}
}
