using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines a Google Mobile Ads Native-to-C# bridge interface for BannerView.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Size and position are fixed at creation, since this interface has no setter for them.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
