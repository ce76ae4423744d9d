/*
 * Contract for a banner ad client: create it with a unit id, size and position, then load a
 * request into it, show it, hide it and destroy it.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    internal interface IGoogleMobileAdsBannerClient {
        void CreateBannerView(string adUnitId, AdSize adSize,
                              AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
