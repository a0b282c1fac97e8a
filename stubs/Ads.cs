// Plain stand-ins for the AdMob, Chartboost and Unity Ads SDKs: they show nothing, and keep what
// they were given and asked (ids, position, child-directed tag, shown or hidden, how many shows)
// where a run can read it. No video is ever ready unless a test's own call sets VideoReady.
namespace GoogleMobileAds.Common
{
    /// <summary>TsAdsManager imports this namespace; nothing of it is called.</summary>
    internal static class Unused
    {
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public bool ChildDirected { get; private set; }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder TagForChildDirectedTreatment(bool tag)
            {
                request.ChildDirected = tag;
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            AdUnitId = adUnitId;
            Position = position;
        }

        public string AdUnitId { get; }
        public AdPosition Position { get; }
        public AdRequest Request { get; private set; }
        public bool Shown { get; private set; }

        public void LoadAd(AdRequest request) => Request = request;
        public void Show() => Shown = true;
        public void Hide() => Shown = false;
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) => AdUnitId = adUnitId;

        public string AdUnitId { get; }
        public AdRequest Request { get; private set; }
        public int Shows { get; private set; }

        public void LoadAd(AdRequest request) => Request = request;
        public void Show() => Shows++;
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static int Cached { get; private set; }
        public static int Shows { get; private set; }

        public static void cacheInterstitial(CBLocation location) => Cached++;
        public static void showInterstitial(CBLocation location) => Shows++;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static string GameId { get; private set; }
        public static bool VideoReady { get; set; }
        public static int Shows { get; private set; }

        public static void Initialize(string gameId) => GameId = gameId;
        public static bool IsReady() => VideoReady;
        public static void Show() => Shows++;
    }
}
