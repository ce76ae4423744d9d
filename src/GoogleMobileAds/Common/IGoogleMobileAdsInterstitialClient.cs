/*
 * Contract for an interstitial ad client: create it by unit id, load a request, ask IsLoaded
 * whether it is ready, then show or destroy it.
 */
namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsInterstitialClient {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
