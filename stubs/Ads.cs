// Stand-ins for the ad SDKs that AdNetwork calls: Unity Ads (UnityEngine.Advertisements), Google
// Mobile Ads (GoogleMobileAds.Api), Chartboost (ChartboostSDK) and StartApp. No network: loading
// an ad makes it ready, showing it uses it up (a video plays to its end), destroying it drops it,
// and each keeps what it showed for a caller to read.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static List<string> Shown = new List<string>();
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }
        /// <summary>
        /// Initialize makes the SDK ready at once here, and every Show with options reports
        /// Finished; the real SDK needs time to fetch ads and can report Skipped or Failed.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Show("default");
        public static void Show(string placementId) => Shown.Add(placementId);

        public static void Show(string placementId, ShowOptions options)
        {
            Show(placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }

    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static AdSize Banner = new AdSize();
    }

    public enum AdPosition { TopLeft }

    public class BannerView
    {
        bool loaded;
        public bool Showing { get; private set; }
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public void Show() => Showing = loaded;
        public void Hide() => Showing = false;
        public void Destroy() => Showing = loaded = false;
    }

    public class InterstitialAd
    {
        public static List<string> Shown = new List<string>();
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        public void Show()
        {
            if (loaded) Shown.Add(adUnitId);
            loaded = false;
        }
    }
}

namespace ChartboostSDK
{
    public static class CBLocation
    {
        public const string Default = "Default";
    }

    public static class Chartboost
    {
        public static List<string> Cached = new List<string>(), Shown = new List<string>();
        public static void cacheInterstitial(string location) { if (!Cached.Contains(location)) Cached.Add(location); }
        public static bool hasInterstitial(string location) => Cached.Contains(location);
        public static void showInterstitial(string location) { if (Cached.Remove(location)) Shown.Add(location); }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static bool Ready;
        public static int Shown;
        public static void init() { }
        public static void loadAd() => Ready = true;

        public static void showAd()
        {
            if (Ready) Shown++;
            Ready = false;
        }
    }
}
