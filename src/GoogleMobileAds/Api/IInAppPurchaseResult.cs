namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishes the purchase associated with this result object.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Identifier of the purchased product, matching the sku checked earlier.
        /// </summary>
        string ProductId { get; }
    }
}
