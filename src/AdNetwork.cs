/*
 * Shows ads from AdMob, Unity Ads, Chartboost and StartApp through static methods that fall back
 * from one network to the next. Awake stores the component in instance and runs the Android setup,
 * which creates bannerView and the first interstitial. The show methods read those fields, so that
 * setup has to run before any of them. Each AdMob interstitial that is shown is replaced at once
 * by a fresh request.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
using StartApp;

public class AdNetwork : MonoBehaviour
{
    public static string EMAIL_SUBJECT = string.Empty;
    public static string EMAIL_ID = string.Empty;
    public static InterstitialAd interstitial;
 

    public static AdNetwork instance;
    public static BannerView bannerView;

    void Awake()
    {
        instance = this;
        loadAdNetwork();
    }

    public static void loadAdNetwork()
    {
        AdNetworkID_Android.LoadAdNetworks();
    }

    public static string rateUsLink()
    {
        // Builds the Play Store page link from PACKAGE_NAME, with hl=en asking for the English
        // page.
        return "https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME + "&hl=en";
    }
    public static string moreAppsLink()
    {
        return AdNetworkID_Android.MORE_APPS_URL;
    }
    //--------------------------
    public static void showAdMob()
    {
        // bannerView is assigned only in RequestBanner, so this method and stopAdMob need that
        // call to have happened first.
        bannerView.Show();
    }
    public static void stopAdMob()
    {
        bannerView.Hide();
    }
    //--------------------------
    public static void showAdMobInterstitialBackUnity()
    {
        // Tries the AdMob interstitial first and then the default Unity Ads placement; when
        // neither is ready, nothing is shown.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
           // Requests a replacement straight away so that the next call can find a loaded ad.
           LoadInterstitail();

        }
        else if(Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public static void ShowChartBoost()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            // Caches again in both branches so that a later call may find a Chartboost ad ready.
            Chartboost.cacheInterstitial(CBLocation.Default);

        }
        else
        {
            AdNetwork.showAdMobInterstitialBackStartApp();
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }

       public static void showAdMobInterstitialBackStartApp()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            LoadInterstitail();
        }
        else
        {
            ShowStartAppInterstitial();
            LoadInterstitail();
        }
    }

       public static void ShowUnityVideoAdd()
       {
           if (Advertisement.IsReady("video"))
               Advertisement.Show("video");
           else
               AdNetwork.showAdMobInterstitialBackStartApp();
       }

       public static void ShowUnityRewardedVideoAdd()
       {
           // Unlike the other show methods, this one has no fallback, so when the placement is not
           // ready nothing is shown and no cash is granted.
           if (Advertisement.IsReady("rewardedVideo"))
           {
               // Adds 1000 cash once the video has been watched to the end. Nothing is granted when
               // it is skipped or when no rewarded video is ready.
               Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result =>
               {
                   if (result == ShowResult.Finished)
                       PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 1000);
               } });
           }
       }

       public static void ShowStartAppInterstitial()
       {
           StartApp.StartAppWrapper.showAd();
           StartApp.StartAppWrapper.loadAd();
       }


       public static void RequestBanner()
       {
        // Each call destroys the old banner and builds a new one.
        if (bannerView != null)
            bannerView.Destroy();
        bannerView = new BannerView(AdNetworkID_Android.AD_MOB_ID, AdSize.Banner, AdPosition.TopLeft);


        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public static void LoadInterstitail()
    {
        // Destroys the previous ad before replacing the static reference, so only one interstitial
        // object is held at a time.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(AdNetworkID_Android.AD_MOB_INTERSTITIAL_ID);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
}
