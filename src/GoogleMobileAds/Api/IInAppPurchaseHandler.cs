namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implemented by the app to decide on and complete purchases started from an ad.
    /// IsValidPurchase accepts or declines a sku, OnInAppPurchaseFinished then hands over the
    /// result to finish, and AndroidPublicKey must be valid for the Buy button to work.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// This method is used to receive results from the OnInAppRequest callback
        /// for the developer to finish the in app purchase process.
        /// </summary>
        /// <param name="result">A result object that contain information about
        /// the purchase and a method that developer should use to finish the purchase.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        
        /// <summary>
        /// This method is used to determine if a purchase request from the ad should
        /// be fulfilled or not. Return true to fulfill the purchase. Return false
        /// to cancel the purchase request.
        /// </summary>
        /// <param name="sku">A unique identifier for the product. The sku is use
        /// along with OnInAppPurchaseFinished() method to determine which sku is purchased.</param>
        /// <returns>True if the developer will fulfill the purchase request. False otherwise.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key (Base64 encoded RSA public key)
        /// To enable the 'Buy' button in the In-App purchase ad,
        /// the developer must provide a valid public key.
        /// </summary>
        /// <value>The android application public key.</value>
        string AndroidPublicKey { get; }  
    }
}
