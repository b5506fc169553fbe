namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  /// <summary>
  /// This is an internal interface for AdMob banner.  Publishers should use the
  /// the class BannerView instead.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient {
    /// <summary>
    /// The banner must be created before LoadAd, Show or Hide are called on it. After
    /// DestroyBannerView it can no longer be used.
    /// </summary>
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }
}
