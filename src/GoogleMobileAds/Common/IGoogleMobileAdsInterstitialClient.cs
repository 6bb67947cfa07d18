using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines a Google Mobile Ads Native-to-C# bridge interface for interstitials.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// IsLoaded lets callers check readiness before ShowInterstitial. Interstitials take no
        /// position or size.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
