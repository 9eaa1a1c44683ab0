using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads: Admob banners and interstitial, and Unity Ads videos. Kept across scenes and
/// reached through Instance; a second copy, loaded again with the menu scene, destroys itself.
/// Of the networks that the method names list, only Admob and Unity Ads are in the game.
/// </summary>
public class AdsManager : MonoBehaviour {

    public static AdsManager Instance;
    IInterstitialClient interstitial;
    INativeExpressAdClient banner, medium;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize("unity-ads-game-id");
        interstitial = ClientFactory.BuildInterstitialClient();
        interstitial.CreateInterstitialAd("admob-interstitial-id");
        interstitial.LoadAd(new AdRequest());
        banner = ClientFactory.BuildNativeExpressAdClient();
        banner.CreateNativeExpressAdView("admob-banner-id", AdSize.Banner, AdPosition.TopLeft);
        banner.LoadAd(new AdRequest());
        medium = ClientFactory.BuildNativeExpressAdClient();
        medium.CreateNativeExpressAdView("admob-medium-id", AdSize.MediumRectangle, AdPosition.TopRight);
        medium.LoadAd(new AdRequest());
    }
    public void HideBanner()
    {
        banner.HideNativeExpressAdView();
        medium.HideNativeExpressAdView();
    }
    public void ShowBannerAtTopLeft()
    {
        banner.ShowNativeExpressAdView();
    }
    public void mediumtopright()
    {
        medium.ShowNativeExpressAdView();
    }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        interstitial.LoadAd(new AdRequest());
    }
    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
        }
        interstitial.LoadAd(new AdRequest());
    }
    /// <summary>
    /// Adds 500 coins only when the video was watched to the end.
    /// </summary>
    public void ShowRewardedUnityAppLovin()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = rewarded });
        }
    }
    void rewarded(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 500);
        }
    }
}
