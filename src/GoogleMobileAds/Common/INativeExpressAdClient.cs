using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side native express ad view. It raises the same lifecycle events as the
    /// interstitial client.
    /// </summary>
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// Creates an native express ad view.
        void CreateNativeExpressAdView(String adUnitId, AdSize adSize, AdPosition position);

        /// Creates a native express ad view at a custom position.
        void CreateNativeExpressAdView(String adUnitId, AdSize adSize, int x, int y);

        /// Loads a native express ad.
        void LoadAd(AdRequest request);

        /// Shows the native express ad.
        void ShowNativeExpressAdView();

        /// Hides the native express ad.
        void HideNativeExpressAdView();

        /// Destroys the native express ad.
        void DestroyNativeExpressAdView();
    }
}
