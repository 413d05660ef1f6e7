using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Internal event sink that platform clients call to raise ad lifecycle events. FireAdClosing
    /// precedes FireAdClosed, and a failed load reports only a text message.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close and return to the app.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad closes an overlay that covers the screen.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad is about to leave the application (e.g. to go to the browser).
        /// </summary>
        void FireAdLeftApplication();
    }
}
