// Stand-in for the Google Mobile Ads SDK: the AdSize and AdRequest types that the interfaces in
// src/GoogleMobileAds name, and one platform client for interstitials that prints when it shows.
namespace GoogleMobileAds.Api {

	public class AdSize {
	}

	public class AdRequest {
	}
}

namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;

	/// <summary>
	/// Interstitial client: loaded by LoadAd, unloaded once shown or destroyed.
	/// </summary>
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {

		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void ShowInterstitial () {
			System.Console.WriteLine ("Interstitial ad shown: " + adUnitId);
			loaded = false;
		}

		public void DestroyInterstitial () {
			loaded = false;
		}
	}
}
