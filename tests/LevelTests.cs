/*
 * Drives the factory level scenes through the test host and checks how each level reacts to taps
 * and elapsed time. Shared helpers build the belt-and-coin level layout, play one stamping round
 * and tap the Next button once it has slid in. The GoldWrap and Stamping tests load their levels
 * through builders registered with the host and count rounds through counters on the game manager.
 * The same pattern covers the conveyor, packing and final levels, and one test covers the looping
 * tween effects.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void ConveyorRepair_PopupLeaves_BrokenBeltIsSwapped_FixedBeltBringsNext()
    {
        var level = Scene.Level<ConvierRepairObj>(1).gameObject;
        var popup = Scene.Obj("Popup");
        var broken = Scene.Button("ConvBeltD", level, "ConvBeltClick", false);
        var belt = Scene.Button("ConvBelt", level, "DoneConvier", false);
        Host.Run(2.4f);
        Host.Tap(broken);
        Host.Tap(belt);
        Host.Run(0.1f);
        // Both taps happened while the popup was still showing, so neither belt is expected to
        // have moved.
        Assert.Equal((0f, 0f), (broken.transform.localPosition.y, belt.transform.localPosition.y));

        Host.Run(0.8f);
        // After 3.3 s in total the popup is expected to have left, and only then does the broken
        // belt take taps.
        Near(-7, popup.transform.localPosition.y);
        Assert.True(Enabled("ConvBeltD"));
        Host.Tap(broken);
        Host.Run(1.2f);
        Near(-7, broken.transform.localPosition.y);
        // Tapping the broken belt swaps it out and brings the fixed belt in, and only the fixed
        // belt stays tappable.
        Near(-2.08f, belt.transform.localPosition.y);
        Assert.False(Enabled("ConvBeltD"));
        Assert.True(Enabled("ConvBelt"));

        Host.Tap(belt);
        Host.Run(3);
        // The fixed belt has moved on and the Next button has reached its spot, so the round is
        // finished.
        Near(-2.41f, belt.transform.localPosition.y);
        Assert.Equal((2.88f, -1.6f), (At("NextBtn").x, At("NextBtn").y));
        Host.Tap(GameObject.Find("NextBtn"));
        Host.Run(0.02f);
        // A single short frame is enough for the Next tap to load level 5.
        Assert.Equal(5, Application.loadedLevel);
    }

    /// <summary>The wrap and stamping levels: a belt with two coins under two buttons and pipes.</summary>
    static T CoinBelt<T>() where T : MonoBehaviour
    {
        // The belt starts at x -3 so that the round can bring it in before the buttons enable.
        var level = Scene.Level<T>(2);
        var belt = Scene.Obj("Belt");
        belt.transform.localPosition = new Vector3(-3, 0, 0);
        for (int i = 1; i <= 2; i++)
        {
            Scene.Button("Btn" + i, level.gameObject, "Btn" + i + "Click", false);
            Scene.Obj("Pipe" + i);
            // Each stamp is an inactive child of its coin, so StampBothCoins reads a successful
            // stamp as child 0 becoming active.
            Scene.Obj("Stamp" + i, Scene.Obj("Coin" + i, belt)).SetActive(false);
        }
        return level;
    }

    /// <summary>The belt comes in, both buttons stamp their coins, the belt leaves.</summary>
    static void StampBothCoins()
    {
        // 1.3 s lets the belt arrive, and both buttons must be enabled before they are tapped.
        Host.Run(1.3f);
        Assert.True(Enabled("Btn1") && Enabled("Btn2"));
        Host.Tap(GameObject.Find("Btn1"));
        Host.Tap(GameObject.Find("Btn2"));
        Host.Run(1.2f);
        Assert.True(GameObject.Find("Coin1").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(GameObject.Find("Coin2").transform.GetChild(0).gameObject.activeSelf);
        // Once both coins are stamped, the buttons stay disabled until the next round.
        Assert.False(Enabled("Btn1") || Enabled("Btn2"));
        // This 1.5 s lets the belt leave so that the level can reload or finish.
        Host.Run(1.5f);
    }

    /// <summary>
    /// Waits 2.5 s for the Next button to slide to x 2.88, taps it, then runs one frame so that the
    /// load happens.
    /// </summary>
    static void TapNextWhenIn()
    {
        Host.Run(2.5f);
        Near(2.88f, At("NextBtn").x);
        Host.Tap(GameObject.Find("NextBtn"));
        Host.Run(0.02f);
    }

    [Fact]
    public void GoldWrap_ReloadsForThreeRounds_ThenNextLoadsLevel6AndFallsBackToTheAdMobAd()
    {
        StartAds();
        Host.AddLevel(5, "6GoldWrap", () => CoinBelt<WrapObj>());
        // The wrap counter is reset because the game manager's state carries over between levels.
        GameManager.Instance.CoinWrap = 0;
        Application.LoadLevel(5);
        Host.Run(0.02f);
        for (int round = 0; round < 3; round++)
        {
            // The counter counts the reloads, so rounds 0, 1 and 2 start with values 0, 1 and 2.
            Assert.Equal(round, GameManager.Instance.CoinWrap);
            StampBothCoins();
        }
        // The third round does not raise the counter past 2, so the level shows Next instead of
        // reloading.
        Assert.Equal(2, GameManager.Instance.CoinWrap);
        var interstitial = TsAdsManager.interstitial;
        int shows = interstitial.Shows;
        TapNextWhenIn();
        Assert.Equal(6, Application.loadedLevel);
        // Going on to level 6 is expected to show exactly one more interstitial.
        Assert.Equal(shows + 1, interstitial.Shows);
    }

    [Fact]
    public void Stamping_WaitsForTheMiniGameOnce_ReloadsForThreeRounds_ThenNextLoadsLevel7()
    {
        // The builder assigns this variable on load, so the test always holds the current scene's
        // mini-game object.
        GameObject miniGame = null;
        Host.AddLevel(6, "7Stamping", () =>
        {
            var level = CoinBelt<StampingObj>();
            level.miniGame = miniGame = Scene.Obj("MiniGame");
            Scene.Button("MiniGameEnd", level.gameObject, "Done").transform.parent = miniGame.transform;
        });
        // CoinStamp set to true makes the level wait for the mini-game before enabling the
        // stamping buttons.
        GameManager.Instance.CoinStamp = true;
        GameManager.Instance.CoinStamping = 0;
        Application.LoadLevel(6);
        Host.Run(3);
        // After 3 s the buttons are still disabled because the mini-game has not ended.
        Assert.False(Enabled("Btn1"));
        Host.Tap(GameObject.Find("MiniGameEnd"));
        // Ending the mini-game clears the flag, so the reloads that follow skip it.
        Assert.False(GameManager.Instance.CoinStamp);
        Host.Run(1.5f);
        for (int round = 0; round < 3; round++)
        {
            // The mini-game object is expected to be active only in round 0.
            Assert.Equal((round, round == 0), (GameManager.Instance.CoinStamping, miniGame.activeSelf));
            StampBothCoins();
        }
        TapNextWhenIn();
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void Packing_EachPressDropsACoinInItsBasket_OneReload_ThenNextLoadsLevel8()
    {
        Host.AddLevel(PackingLevel.Index, PackingLevel.Name, PackingLevel.Build);
        GameManager.Instance.CoinPack = 0;
        Application.LoadLevel(PackingLevel.Name);
        for (int round = 0; round < 2; round++)
        {
            Host.Run(2);
            for (int press = 1; press <= 3; press++)
            {
                Host.Tap(GameObject.Find("Handle"));
                Host.Run(2.2f);
                // Press 1 drops CoinD1 into Basket1, and the tray then holds 3 - 1 = 2 coins.
                Assert.Equal("Basket" + press, GameObject.Find("CoinD" + press).transform.parent.name);
                Assert.Equal(3 - press, GameObject.Find("CoinsT").transform.childCount);
                Host.Run(0.8f);
            }
            // The pack counter is still 1 after the second round, which means one reload and then
            // the Next button.
            Assert.Equal(1, GameManager.Instance.CoinPack);
        }
        TapNextWhenIn();
        Assert.Equal(8, Application.loadedLevel);
    }

    static GameObject Final()
    {
        var level = Scene.Level<FinalObj>(0).gameObject;
        // The car sound is started here so that the test can check that the level stops it.
        Scene.Obj("CarSound", typeof(AudioSource)).GetComponent<AudioSource>().Play();
        Scene.Button("Home", level, "OnHomeBtn");
        Scene.Button("Replay", level, "OnReplayBtn");
        Scene.Button("RateUs", level, "OnRateUs");
        return level;
    }

    [Fact]
    public void Final_CameraPans_ThenChartboostAndNext_HomeReplayAndRateUsWork()
    {
        StartAds();
        // Store links do nothing while the exit dialog flag is set, so the flag is cleared here
        // for the Rate Us tap.
        GameManager.Instance.b_ExitDialogEnable = false;
        int shows = Chartboost.Shows;
        Final();
        Host.Run(1.8f);
        // At 1.8 s the camera pan has not finished and no Chartboost ad has been shown.
        Assert.Equal(shows, Chartboost.Shows);
        Host.Run(0.1f);
        Near(4.59f, At("Camera").x);
        // By 1.9 s the camera is at x 4.59, one Chartboost ad has been shown and the car sound has
        // stopped.
        Assert.Equal(shows + 1, Chartboost.Shows);
        Assert.False(GameObject.Find("CarSound").GetComponent<AudioSource>().isPlaying);
        Host.Run(2);
        Assert.Equal((8.46f, 1.03f), (At("NextBtn").x, At("NextBtn").y));

        Host.Tap(GameObject.Find("RateUs"));
        Assert.Equal("market://details?id=com.example.factory", Host.OpenedURL);
        Host.Tap(GameObject.Find("Home"));
        Host.Run(0.02f);
        Assert.Equal(0, Application.loadedLevel);
        // The Final level is built again after Home loaded level 0, so that Replay can be tapped.
        Final();
        Host.Tap(GameObject.Find("Replay"));
        Host.Run(0.02f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LoopingEffectsMoveTheirObjectsAndKeepGoing()
    {
        // Creates an object named after the component type and carrying that component.
        GameObject Effect<T>() where T : Component => Scene.Obj(typeof(T).Name, typeof(T));
        var arrow = Effect<ArrowEffect>();
        var button = Effect<ButtonEffect>();
        var down = Effect<DownArrowEffect>();
        var left = Effect<LeftArrowEffect>();
        var hand = Effect<HandMove>();
        var handRight = Effect<HandRight>();
        var loop = Effect<LoopRotate>();
        var spin = Effect<Rotation>();
        var pulse = Effect<ScaleBtnEffect>();
        // 0.7 s after the tweens began: each pingPong is past its turning point.
        Host.Run(0.72f);
        Near(0.99f, arrow.transform.localScale.x, 0.001f);
        Near(7, button.transform.rotation.eulerAngles.z, 0.2f);
        Near(-0.12f, down.transform.position.y);
        Near(0.12f, left.transform.position.x);
        Near(-0.095f, hand.transform.localPosition.y);
        Near(-0.095f, handRight.transform.localPosition.x);
        Near(-31.5f, loop.transform.rotation.eulerAngles.z, 0.1f);
        Near(-9, spin.transform.rotation.eulerAngles.z, 0.1f);
        Near(1.03f, pulse.transform.localScale.x);
        Near(1.03f, pulse.transform.localScale.y);
        // Every effect still has an iTween after the turning point, which means its loop keeps
        // running.
        foreach (var obj in new[] { arrow, button, down, left, hand, handRight, loop, spin, pulse })
            Assert.NotNull(obj.GetComponent<iTween>());
    }
}
