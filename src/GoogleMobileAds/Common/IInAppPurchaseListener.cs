using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Relays purchase callbacks from the platform client. The sku check must return its answer
    /// synchronously as a bool.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Relays Ad events to the IInAppPurchaseResult object.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the purchase request should be fulfilled.
        /// </summary>
        /// <returns>The is valid purchase.</returns>
        bool FireIsValidPurchase(string sku);
    }
}
