using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuAndEffectsTests : SceneTest
{
    [Fact]
    public void EscapeSlidesTheExitDialogInAndLocksTheMenu_NoUndoesIt_YesQuits()
    {
        Scene.Button("Play", null, "");
        Scene.Button("RateUs", null, "");
        var dialog = Scene.Obj("ExitDialog", typeof(ExitDialog));
        // The dialog is parked at x 10, and the test then checks that Escape slides it to 0 and No
        // slides it back.
        dialog.transform.position = new Vector3(10, 0, 0);
        GameManager.Instance.b_ExitDialogEnable = false;

        // Escape is held for one 0.1 s step and then released, so the key is seen as a single
        // press.
        Host.Keys.Add(KeyCode.Escape);
        Host.Run(0.1f);
        Host.Keys.Clear();
        Host.Run(0.4f);
        Near(0, dialog.transform.position.x);
        Assert.True(GameManager.Instance.b_ExitDialogEnable);
        // While the dialog is open the menu buttons are disabled, so they cannot be tapped behind
        // it.
        Assert.False(Enabled("Play") || Enabled("RateUs"));

        Host.Tap(Scene.Button("No", dialog, "BtnNo"));
        Host.Run(0.4f);
        Near(10, dialog.transform.position.x);
        Assert.False(GameManager.Instance.b_ExitDialogEnable);
        Assert.True(Enabled("Play") && Enabled("RateUs"));
        Assert.False(Host.QuitRequested);

        Host.Tap(Scene.Button("Yes", dialog, "BtnYes"));
        // Yes requests a quit straight away, without any time being run.
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void StoreLinksOpenTheMarketPages_ButNotWhileTheExitDialogIsOpen()
    {
        StartAds();
        GameManager.Instance.b_ExitDialogEnable = true;
        TsAdsManager.RateUs();
        TsAdsManager.LoadMoreFun();
        Assert.Null(Host.OpenedURL);

        GameManager.Instance.b_ExitDialogEnable = false;
        TsAdsManager.RateUs();
        Assert.Equal("market://details?id=com.example.factory", Host.OpenedURL);
        TsAdsManager.LoadMoreFun();
        Assert.Equal("market://search?q=pub:Sample Publisher Two", Host.OpenedURL);
    }

    [Fact]
    public void TheFirstStartSetsUpEveryAdService_AndTheShowCallsReachThem()
    {
        // The static counters are read first because they outlive a single test, so the assertions
        // compare differences.
        int cached = Chartboost.Cached, boosts = Chartboost.Shows, videos = Advertisement.Shows;
        StartAds();
        BannerView banner = TsAdsManager.banner;
        InterstitialAd interstitial = TsAdsManager.interstitial;
        // The default Top position and Game2D genre give a top banner that is shown and a
        // child-directed request.
        Assert.Equal(("banner-id", AdPosition.Top, true, true), (banner.AdUnitId, banner.Position, banner.Shown, banner.Request.ChildDirected));
        Assert.Equal(("interstitial-id", true, 0), (interstitial.AdUnitId, interstitial.Request.ChildDirected, interstitial.Shows));
        Assert.Equal(("unity-id", cached + 1), (Advertisement.GameId, Chartboost.Cached));

        TsAdsManager.HideAdmob();
        Assert.False(banner.Shown);
        TsAdsManager.VisibleAdmob();
        Assert.True(banner.Shown);
        TsAdsManager.ShowUnityAd();
        // With no video ready, ShowUnityAd shows the interstitial instead.
        Assert.Equal((1, videos), (interstitial.Shows, Advertisement.Shows));
        Advertisement.VideoReady = true;
        TsAdsManager.ShowUnityAd();
        Advertisement.VideoReady = false;
        // Once a video is ready, the video is shown and the interstitial count stays at 1.
        Assert.Equal((1, videos + 1), (interstitial.Shows, Advertisement.Shows));
        TsAdsManager.ShowChartboost();
        Assert.Equal(boosts + 1, Chartboost.Shows);

        // A later scene's copy keeps the first settings.
        new GameObject("AdsManager").AddComponent<TsAdsManager>();
        Host.Run(0.02f);
        Assert.Same(banner, TsAdsManager.banner);

        StartAds(TsAdsManager.AMPosition.Bottom, TsAdsManager.GameType.Game3D);
        // Bottom with Game3D gives a bottom banner whose request is not child-directed.
        Assert.Equal((AdPosition.Bottom, false), (TsAdsManager.banner.Position, TsAdsManager.banner.Request.ChildDirected));
    }

    [Fact]
    public void TheFirstMusicLastsThroughALevelLoad_AndTheNextLevelsCopyGoes()
    {
        var first = Scene.Obj("Music", typeof(BgSoundController));
        GameObject copy = null;
        Host.AddLevel(1, "Next", () => copy = Scene.Obj("Music", typeof(BgSoundController)));
        Application.LoadLevel(1);
        Host.Run(0.04f);
        // A destroyed Unity object tests false, so these two lines check that the first music
        // survived the load and the copy was removed.
        Assert.True(first);
        Assert.False(copy);
        Assert.Same(first.GetComponent<BgSoundController>(), BgSoundController.Instance);
    }

    [Fact]
    public void SoundControllerStartsAndStopsANamedSound()
    {
        // The sound is found by its object's name, which is why the object is named Beep.
        var sound = Scene.Obj("Beep", typeof(AudioSource)).GetComponent<AudioSource>();
        SoundController.Inst.SoundPlaying("Beep");
        Assert.True(sound.isPlaying);
        SoundController.Inst.SoundStop("Beep");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void ACrackThatEntersTheTriggerGoes_AndItsParticlesPlay()
    {
        var crack = Scene.Obj("crack2", typeof(Collider2D));
        for (int i = 1; i <= 5; i++) Scene.Obj("crackParticle" + i, typeof(ParticleSystem));
        // The trigger call is sent directly with SendMessage, so the test needs no physics step.
        Scene.Obj("Tool", typeof(CollisionScript)).SendMessage("OnTriggerEnter2D", crack.GetComponent<Collider2D>());
        Host.Run(0.02f);
        Assert.False(crack);
        for (int i = 1; i <= 5; i++)
            Assert.Equal(i >= 3, GameObject.Find("crackParticle" + i).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void TyresTurn_TheTruckAndBeltWheelsOnlyWhileTheirTweenRuns()
    {
        var camera = Scene.Obj("Camera", typeof(Camera));
        var tyre = Scene.Obj("Tyre", typeof(TyreRotate));
        var truck = Scene.Obj("TruckTyre", typeof(TyreTruck));
        var wheel = Scene.Obj("Wheel", typeof(WheelConv));
        var belt = Scene.Obj("Belt");
        wheel.GetComponent<WheelConv>().Belt = belt;
        Host.Run(1);
        Near(-25, tyre.transform.rotation.eulerAngles.z, 0.1f);
        // With nothing moving, the truck tyre and the belt wheel are both expected to stay
        // unrotated.
        Near(0, truck.transform.rotation.eulerAngles.z + wheel.transform.rotation.eulerAngles.z);

        iTween.MoveTo(camera, iTween.Hash("x", 1, "time", 1));
        iTween.MoveTo(belt, iTween.Hash("x", 1, "time", 1));
        // The truck tyre follows the camera tween and the wheel follows its belt's tween, each
        // turning by a different amount.
        Host.Run(2);
        Near(-375, truck.transform.rotation.eulerAngles.z, 8);
        Near(-250, wheel.transform.rotation.eulerAngles.z, 6);
    }

    [Fact]
    public void BackgroundsScroll_AndTheTextureOffsetWrapsAndIsRestoredOnDisable()
    {
        Scene.Obj("collision", typeof(ParticleSystem), typeof(Renderer));
        Scene.Obj("partical1", typeof(ParticleSystem), typeof(Renderer));
        var tiles = Scene.Obj("Tiles", typeof(Done_BGScroller)).GetComponent<Done_BGScroller>();
        tiles.scrollSpeed = 2;
        tiles.tileSizeZ = 10;
        var clouds = Scene.Obj("Clouds", typeof(ScrollScript));
        var sky = Scene.Obj("Sky", typeof(Renderer), typeof(bgScrollling)).GetComponent<bgScrollling>();
        sky.speed = 0.1f;
        Material material = sky.GetComponent<Renderer>().sharedMaterial;
        material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        Host.Run(7);
        // 7 s at speed 2 is 14 units, and wrapping at tile size 10 leaves -4.
        Near(-4, tiles.transform.position.x);
        Near(-21, clouds.transform.position.x, 0.1f);
        // The offset is expected to come from time alone: 7 × 0.1 = 0.7, not the preset 0.5 plus
        // 0.7.
        Near(0.7f, material.GetTextureOffset("_MainTex").x);
        Host.Run(5.5f);
        // After 12.5 s the offset is 1.25, which wraps to 0.25.
        Near(0.25f, material.GetTextureOffset("_MainTex").x);
        Assert.Equal(50, GameObject.Find("collision").GetComponent<Renderer>().sortingOrder);
        Assert.True(GameObject.Find("partical1").GetComponent<ParticleSystem>().isPlaying);
        sky.enabled = false;
        // Disabling the scroller restores the offset of 0.5 that was set before it ran.
        Near(0.5f, material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void BlinkAndReadyEffectsKeepBlinking()
    {
        var blink = Scene.Obj("Star", typeof(SpriteRenderer), typeof(BlinkEffect)).GetComponent<SpriteRenderer>();
        var ready = Scene.Obj("Ready", typeof(tk2dSprite), typeof(ReadyEffect)).GetComponent<tk2dSprite>();
        int changes = 0;
        float last = 1;
        // 250 steps of 0.02 s cover 5 s of blinking.
        for (int frame = 1; frame <= 250; frame++)
        {
            Host.Run(0.02f);
            if (blink.color.a != last) changes++;
            last = blink.color.a;
            // The ready sprite's alpha is sampled every 10 frames: it is 1 at frames 31, 51 and so
            // on, and 0 at frames 21, 41 and so on.
            if (frame % 10 == 1 && frame > 1) Assert.Equal(frame % 20 == 11 ? 1 : 0, ready.color.a);
        }
        Assert.True(changes >= 5);
    }

    [Fact]
    public void RotateAxixTurnsTheObjectToFollowThePointer()
    {
        Scene.Obj("Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        var dial = Scene.Obj("Dial", typeof(RotateAxix));
        dial.transform.rotation = Quaternion.Euler(0, 0, 30);
        // The drag ends straight above the dial, at 90 degrees, so the dial should turn to 30 + 90
        // = 120.
        Host.Drag(dial, new Vector3(0, 2, 0));
        // The pointer went down at 0 degrees on a dial facing 30: the offset is kept.
        Near(120, dial.transform.rotation.eulerAngles.z, 0.1f);
    }
}
