/*
 * Holds the Android ad unit IDs, the package name and the developer page link, and sets up the ad
 * networks when the game runs on Android. The order matters: the banner and interstitial calls
 * into AdNetwork create the static ads that its show methods use, and StartApp is initialized
 * before its first ad load.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class AdNetworkID_Android
{

   

    public static AdNetwork instance;
    private string androidGameId = string.Empty;


    void Start()
    {
    }

    public  static string AD_MOB_ID = "YOUR_ADMOB_BANNER_ID";
    public  static string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string CHARTBOOST_ID = string.Empty;
    public static string CHARTBOOST_SIGNATURE = string.Empty;
    public static string PACKAGE_NAME = "com.examplestudio.cute.dog.racing";
    public static string MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";


    public static void LoadAdNetworks()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Skips initialization when Unity Ads is unsupported or already initialized; false
            // turns test mode off.
            if (Advertisement.isSupported && !Advertisement.isInitialized)
            {
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }

            AdNetwork.RequestBanner();
            Chartboost.cacheInterstitial(CBLocation.Default);
            StartApp.StartAppWrapper.init();
            StartApp.StartAppWrapper.loadAd();

            AdNetwork.LoadInterstitail();
           

        }
    }
}
