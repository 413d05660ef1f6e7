using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform interstitial backend. CreateInterstitialAd sets the unit id that LoadAd uses.
    /// IsLoaded tells whether ShowInterstitial has an ad to show, and SetInAppPurchaseParams passes
    /// the purchase listener and Android key.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Initialize the interstitial ad parameter.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Initiate an interstitial ad request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines whether this interstitial is loaded.
        /// </summary>
        /// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
        bool IsLoaded();

        /// <summary>
        /// Show the interstitial ad on the screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in app purchase listener.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
