using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Keeps an AdMob interstitial loaded and shows it when a menu asks for one.
/// </summary>
public class AdsController : MonoBehaviour {

	public string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
	IGoogleMobileAdsInterstitialClient _interstitial;

	void Awake () {
		_interstitial = new InterstitialClient ();
		_interstitial.CreateInterstitialAd (interstitialId);
		_interstitial.LoadAd (new AdRequest ());
	}

	public void ShowInterstitialAd () {
		// Shows only a loaded ad, then loads the next one.
		if (_interstitial.IsLoaded ()) {
			_interstitial.ShowInterstitial ();
			_interstitial.LoadAd (new AdRequest ());
		}
	}
}
