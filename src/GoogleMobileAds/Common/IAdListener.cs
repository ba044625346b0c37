/*
 * Callbacks a client fires to report each stage of an ad's life, from loading or failing through
 * closing.
 */
namespace GoogleMobileAds.Common
{
    interface IAdListener
    {
        #region Client calls
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
        #endregion
    }

}
