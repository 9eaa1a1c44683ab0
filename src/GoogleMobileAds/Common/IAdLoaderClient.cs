/*
 * Loads an ad from a request, then reports either a failure or a loaded custom native template ad
 * through events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    public interface IAdLoaderClient {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// Loads a Google AdMob ad.
        void LoadAd(AdRequest request);
    }
}
