// Stand-in for the Google Mobile Ads SDK (its API types and its Android and iOS clients), which
// can't be had here: an ad loads at once and raises its events; showing or hiding one prints a
// line with its size and place.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public enum AdPosition { TopLeft, TopRight }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50), MediumRectangle = new AdSize(300, 250);
        int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }
}

namespace GoogleMobileAds
{
    public static class ClientFactory
    {
        public static IInterstitialClient BuildInterstitialClient() { return new InterstitialClient(); }
        public static INativeExpressAdClient BuildNativeExpressAdClient() { return new NativeExpressAdClient(); }
    }

    class AdClient
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        /// <summary>
        /// Handlers added here are dropped, so a failed load is never reported; the real SDK raises
        /// this event when a request fails.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }
        protected bool loaded;

        /// <summary>
        /// The ad counts as loaded at once and OnAdLoaded fires during this call; the real SDK
        /// loads over the network and raises it later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected void Open(string ad)
        {
            Console.WriteLine("ad: " + ad);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    class InterstitialClient : AdClient, IInterstitialClient
    {
        public void CreateInterstitialAd(string adUnitId) { }
        public bool IsLoaded() { return loaded; }
        public void DestroyInterstitial() { loaded = false; }

        public void ShowInterstitial()
        {
            loaded = false;
            Open("Admob interstitial, full screen");
        }
    }

    class NativeExpressAdClient : AdClient, INativeExpressAdClient
    {
        string place;
        bool shown;

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { place = adSize + " at " + position; }
        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y) { place = adSize + " at " + x + "," + y; }
        public void DestroyNativeExpressAdView() { HideNativeExpressAdView(); }

        public void ShowNativeExpressAdView()
        {
            shown = true;
            Console.WriteLine("ad: show Admob " + place);
        }

        public void HideNativeExpressAdView()
        {
            if (shown) Console.WriteLine("ad: hide Admob " + place);
            shown = false;
        }
    }
}
