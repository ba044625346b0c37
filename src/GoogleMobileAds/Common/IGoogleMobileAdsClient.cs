/*
 * Two client contracts, one for banners and one for interstitials: each creates its ad from an ad
 * unit id, loads it with an AdRequest, shows it and destroys it.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IGoogleMobileAdsBannerClient
    {
        #region BannerView

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
        #endregion
    }

    interface IGoogleMobileAdsInterstitialClient
    {
        #region Interstitial

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Lets a caller check whether the interstitial is ready before calling ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        #endregion
    }
}
