namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A callback interface passed by an adapter to another entity to get back
    /// callbacks.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad has received an ad.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad has failed to receive an ad.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the ad causes the user to leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
