/*
 * Builds in code the objects that the factory, drag-and-drop and freezer levels look up by name,
 * then runs Host frames, taps buttons and drags items. It checks positions, angles, active state,
 * components and the level loaded at the end. Drop targets are named "P" + the item's name, so
 * FactoryDrag and FreezerDrag find them. Angles are checked unwrapped, since the stub Quaternion
 * keeps Euler angles as set.
 */
using UnityEngine;
using Xunit;

public class DragLevelTests : SceneTest
{
    /// <summary>
    /// Places a tk2dSprite object at a world position; it serves both for draggable items and for
    /// their "P" outlines.
    /// </summary>
    static GameObject Item(string name, float x, float y)
    {
        var item = Scene.Obj(name, typeof(tk2dSprite));
        item.transform.position = new Vector3(x, y, 0);
        return item;
    }

    /// <summary>
    /// Place("item2") in the second test reads "Pitem2", the outline of Item2.
    /// </summary>
    static Vector3 Place(string item) => GameObject.Find("P" + item).transform.position;

    [Fact]
    public void Factory_WallJarCrusherOilPotAndMixer_ThenNextLoadsLevel2()
    {
        StartAds();
        var interstitial = TsAdsManager.interstitial;
        int shows = interstitial.Shows;
        var factory = Scene.Level<FactoryObj>(1);
        GameObject level = factory.gameObject;
        Scene.Obj("ClickSound", typeof(AudioSource));
        var wall = Scene.Button("Wall", level, "WallClick");
        Scene.Obj("Fire", Scene.Obj("FirePart")).SetActive(false);
        foreach (var name in new[] { "FireSound", "CrushSound", "OilSound", "JuicerSound" }) Scene.Obj(name, typeof(AudioSource));
        foreach (var name in new[] { "CocoaPart", "PowderPart", "PotPart", "OilLiquid" }) Scene.Obj(name, typeof(ParticleSystem));
        var crusher = Scene.Obj("CrusherHandle");
        var handle = Scene.Button("Handle", level, "CrusherClick");
        handle.AddComponent<SpriteRenderer>();
        handle.transform.parent = crusher.transform;
        Scene.Obj("CrushTetx");
        Scene.Obj("Top");
        var powder = Scene.Obj("Powder").transform;
        powder.localScale = new Vector3(1, 0, 1);
        Scene.Obj("PowderP");
        Scene.Obj("OilLayer").transform.localScale = new Vector3(1, 0, 1);
        var mixer = Scene.Obj("Mixer");
        var layer = Scene.Obj("ChocoLayer", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        layer.color = new Color(1, 1, 1, 0);
        factory.ButterL = Scene.Obj("ButterL");
        factory.ButterL.SetActive(false);
        // Order matters: index 1 is the jar, 2 the oil and 3 the pot, and the children added next
        // become their GetChild(0) and GetChild(1).
        factory.Drag = new[] { Item("Spoon", -4, 2), Item("CocoJar", -3, -2), Item("Oil", 0, -2), Item("PowderPot", 3, -2) };
        Scene.Obj("Lid", factory.Drag[1]);
        Scene.Obj("Bean", factory.Drag[1]);
        Scene.Obj("Cap", factory.Drag[2]);
        foreach (var item in factory.Drag)
        {
            item.SetActive(false);
            // Each outline sits one unit right of its item at y 1; for example, CocoJar at (-3,
            // -2) gets PCocoJar at (-2, 1).
            Item("P" + item.name, item.transform.position.x + 1, 1);
        }
        GameObject jar = factory.Drag[1], oil = factory.Drag[2], pot = factory.Drag[3];

        Host.Run(0.1f);
        // FactoryDrag carries RequireComponent(Drag), so adding it adds a Drag first.
        Assert.True(factory.Drag[0].activeSelf && factory.Drag[0].GetComponent<FactoryDrag>() && factory.Drag[0].GetComponent<ScaleBtnEffect>());
        Assert.Equal(shows + 1, interstitial.Shows);
        Host.Tap(wall);
        Host.Run(1.1f);
        Near(324, wall.transform.rotation.eulerAngles.z, 1);
        Assert.True(GameObject.Find("FirePart").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Enabled("Wall"));
        Assert.True(jar.activeSelf);

        // (2, 2) is not within 0.3 of PCocoJar at (-2, 1) on either axis, so FactoryDrag puts the
        // jar back at the position Drag holds, its start.
        Host.Drag(jar, new Vector3(2, 2, 0));
        Assert.Equal(new Vector3(-3, -2, 0), jar.transform.position);
        // Offsets of 0.2 are under the 0.3 bound on both axes, so the jar snaps to the outline,
        // loses Drag and FactoryDrag, and Placed sends it to CocoJar_Work.
        Host.Drag(jar, Place("CocoJar") + new Vector3(0.2f, -0.2f, 0));
        Assert.Equal(Place("CocoJar"), jar.transform.position);
        Assert.False(jar.GetComponent<Drag>() || jar.GetComponent<FactoryDrag>());
        Host.Run(5);
        // 432 is more than a full turn; the stub keeps the summed angle instead of reducing it to
        // 72.
        Near(432, jar.transform.GetChild(0).rotation.eulerAngles.z, 1);
        Assert.True(GameObject.Find("CocoaPart").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(jar.transform.GetChild(0).gameObject.activeSelf || jar.transform.GetChild(1).gameObject.activeSelf);
        Near(1.32f, crusher.transform.localPosition.y);

        // Ten taps with 1.1 s after each bring the powder to full height; the eleventh then brings
        // the oil in, and the twelfth is checked not to bring the pot.
        for (int tap = 0; tap < 10; tap++)
        {
            Host.Tap(handle);
            Host.Run(1.1f);
        }
        Near(1, powder.localScale.y);
        Assert.False(oil.activeSelf);
        Host.Tap(handle);
        Host.Run(0.1f);
        Assert.True(oil.activeSelf);
        Assert.Same(crusher.transform, GameObject.Find("Top").transform.parent);
        Host.Tap(handle);
        Host.Run(0.1f);
        Assert.False(pot.activeSelf);

        // The oil is dropped exactly on its outline, so Placed calls Oil_Work; -1080 is three
        // whole turns, kept unwrapped.
        Host.Drag(oil, Place("Oil"));
        Host.Run(12.5f);
        Near(-1080, oil.transform.GetChild(0).rotation.eulerAngles.z);
        Near(1, GameObject.Find("OilLayer").transform.localScale.y);
        Assert.True(factory.ButterL.activeSelf && pot.activeSelf);

        // Named PowderPot, the pot reaches Powder_Work through Placed; the checks after it follow
        // the emptied PowderP, the mixer and the layer fading in.
        Host.Drag(pot, Place("PowderPot"));
        Host.Run(9);
        Near(0, GameObject.Find("PowderP").transform.localScale.y);
        Assert.True(mixer.activeSelf);
        Host.Run(7);
        Assert.True(layer.color.a >= 1);
        Assert.False(mixer.activeSelf);
        Host.Run(3);
        Assert.Equal((2.3698f, 0.1123f), (At("NextBtn").x, At("NextBtn").y));
        Host.Tap(GameObject.Find("NextBtn"));
        Host.Run(0.02f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PlacingItems_OnTheOutlineLocksIn_ElsewhereGoesBack()
    {
        Scene.Level<FactoryObj>(0).enabled = false;
        Scene.Obj("ClickSound", typeof(AudioSource));
        var particles = Scene.Obj("Particles");
        for (int i = 0; i < 3; i++) Scene.Obj("Particle" + i, particles, typeof(ParticleSystem));
        var done = Scene.Obj("Done");
        for (int i = 1; i <= 6; i++)
        {
            Item("Item" + i, -3, i - 3).AddComponent<Drag>();
            // Six items at x -3 and their transparent outlines Pitem1 to Pitem6 at x 3, both at y
            // i - 3, so Item2 starts at (-3, -1).
            Item("Pitem" + i, 3, i - 3).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
        Host.Run(0.02f);
        var item = GameObject.Find("Item2");

        Host.Drag(item, new Vector3(0, 3, 0));
        Assert.Equal(new Vector3(-3, -1, 0), item.transform.position);
        Assert.Equal(0, GameObject.Find("Pitem2").GetComponent<tk2dSprite>().color.a);
        Assert.True(item.GetComponent<Drag>());

        // An offset of 0.25 on each axis still counts as on the outline: the item turns
        // transparent, its outline opaque, it moves under Done and loses Drag, while Item3 keeps
        // its own.
        Host.Drag(item, Place("item2") + new Vector3(0.25f, 0.25f, 0));
        Assert.Equal(0, item.GetComponent<tk2dSprite>().color.a);
        Assert.Equal(1, GameObject.Find("Pitem2").GetComponent<tk2dSprite>().color.a);
        Assert.Same(done.transform, item.transform.parent);
        Assert.False(item.GetComponent<Drag>());
        Assert.True(GameObject.Find("Item3").GetComponent<Drag>());
    }

    [Fact]
    public void Freezer_TwoWallOpeningsFillTheTrays_TheDoorFreesThem_BothPlacedBringNext()
    {
        StartAds();
        // These start values differ from the ones checked after the first run, so that check shows
        // the level sets them; count starts at 5 for the same reason.
        GameManager.Instance.CoinWrap = GameManager.Instance.CoinStamping = GameManager.Instance.CoinMaking = 2;
        GameManager.Instance.CoinPack = GameManager.Instance.Boxing = 1;
        GameManager.Instance.CoinStamp = false;
        FreezerObj.count = 5;
        var level = Scene.Level<FreezerObj>(2).gameObject;
        Scene.Obj("ClickSound", typeof(AudioSource));
        Scene.Obj("ChocPart", typeof(ParticleSystem));
        Scene.Button("Wall", level, "WallOpen");
        // The door's button starts disabled; the checks follow it being enabled only after both
        // wall openings.
        var door = Scene.Button("Door", level, "FridgeDoor", false);
        var mover = Scene.Obj("TrayMover");
        mover.transform.localPosition = new Vector3(5, 0, 0);
        for (int i = 1; i <= 2; i++)
        {
            // Each tray holds a Chocolate at scale zero; tray i sits at y 2i - 3, so Tray1 is at
            // (-3, -1) and PTray1 at (3, -1).
            Scene.Obj("Chocolate", Item("Tray" + i, -3, 2 * i - 3)).transform.localScale = new Vector3(0, 0, 1);
            Item("PTray" + i, 3, 2 * i - 3);
        }
        Transform tray1 = GameObject.Find("Tray1").transform, tray2 = GameObject.Find("Tray2").transform;
        Host.Run(0.1f);
        var game = GameManager.Instance;
        Assert.Equal((0, 0, 0, 0, 0, true, 0), (game.CoinWrap, game.CoinStamping, game.CoinMaking, game.CoinPack, game.Boxing, game.CoinStamp, FreezerObj.count));

        Host.Tap(GameObject.Find("Wall"));
        Host.Run(0.1f);
        Assert.False(Enabled("Wall"));
        Host.Run(2.9f);
        // 745 is over two whole turns, read unwrapped.
        Near(745, GameObject.Find("Wall").transform.rotation.eulerAngles.z, 1);
        Host.Run(6.5f);
        Assert.Equal(new Vector3(1, 1, 1), tray1.GetChild(0).localScale);
        Assert.True(mover.transform.localPosition.x < 5);
        Assert.True(Enabled("Wall"));
        Assert.False(Enabled("Door"));

        Host.Tap(GameObject.Find("Wall"));
        Host.Run(9);
        Assert.Equal(new Vector3(1, 1, 1), tray2.GetChild(0).localScale);
        Near(0, mover.transform.localPosition.x);
        Assert.True(Enabled("Door") && !Enabled("Wall"));

        Host.Tap(door);
        Host.Run(2.2f);
        Near(1.5f, door.transform.localPosition.x);
        Assert.True(tray1.GetComponent<FreezerDrag>() && tray2.GetComponent<ScaleBtnEffect>());

        // The origin is 3 units from PTray1 in x, beyond the 0.3 bound, so FactoryDrag's rule
        // sends Tray1 back to (-3, -1).
        Host.Drag(tray1.gameObject, Vector3.zero);
        Assert.Equal(new Vector3(-3, -1, 0), tray1.position);
        Host.Drag(tray1.gameObject, Place("Tray1"));
        Host.Run(2);
        // FreezerDrag counted the first tray from 0 to 1, short of 2, so Next stays off screen at
        // x 8.
        Assert.Equal((1, 8f), (FreezerObj.count, At("NextBtn").x));
        // The second tray brings the count to 2, which sets next, and Next then comes in.
        Host.Drag(tray2.gameObject, Place("Tray2"));
        Host.Run(2.5f);
        Assert.Equal(Place("Tray2"), tray2.position);
        Assert.Equal((2.88f, -1.6f), (At("NextBtn").x, At("NextBtn").y));
        Host.Tap(GameObject.Find("NextBtn"));
        Host.Run(0.02f);
        Assert.Equal(3, Application.loadedLevel);
    }
}
