namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  /// <summary>
  /// This is an internal interface for AdMob interstitial.
  /// Publishers should use InterstitialAd instead.
  /// </summary>
  internal interface IGoogleMobileAdsInterstitialClient {
    /// <summary>
    /// Create first, then load. Call ShowInterstitial only once IsLoaded returns true.
    /// </summary>
    void CreateInterstitialAd(string adUnitId);

    void LoadAd(AdRequest request);

    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();
  }
}
