using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one global scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and ends with no script error logged.</summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest() => Host.Reset();

    public virtual void Dispose() => Assert.Empty(Host.Exceptions);

    protected static void Near(float expected, float actual, float within = 0.01f) => Assert.InRange(actual, expected - within, expected + within);

    protected static Vector3 At(string name) => GameObject.Find(name).transform.localPosition;

    protected static bool Enabled(string button) => GameObject.Find(button).GetComponent<tk2dButton>().enabled;

    /// <summary>The ads manager's first Start, as the menu runs it in the game.</summary>
    protected static TsAdsManager StartAds(TsAdsManager.AMPosition position = TsAdsManager.AMPosition.Top, TsAdsManager.GameType genre = TsAdsManager.GameType.Game2D)
    {
        TsAdsManager.FirstTimeFlag = false;
        var ads = new GameObject("AdsManager").AddComponent<TsAdsManager>();
        ads.BannerPosition = position;
        ads.GameGenre = genre;
        ads.GameAccount = TsAdsManager.AccountName.DorralorStudio;
        ads.PSBannerID = "banner-id";
        ads.PSInterstitialID = "interstitial-id";
        ads.PSUnityID = "unity-id";
        ads.GooglePackage = "com.example.factory";
        Host.Run(0.02f);
        return ads;
    }
}
