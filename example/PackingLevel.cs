using UnityEngine;

/// <summary>
/// The packing level, 8Packing: a belt that brings three coins (CoinsT) and three drop coins
/// (CoinD1..3) past the Handle, over Basket1..3.
/// </summary>
public static class PackingLevel
{
    public const int Index = 7;
    public const string Name = "8Packing";

    public static void Build()
    {
        var packing = Scene.Level<PackingObj>(1);
        packing.Handl_On = new Sprite { name = "HandleOn" };
        packing.Handl_Off = new Sprite { name = "HandleOff" };
        Scene.Button("Handle", packing.gameObject, "HandleClick", false).AddComponent<SpriteRenderer>();
        var belt = Scene.Obj("Belt");
        belt.transform.localPosition = new Vector3(-8, 0, 0);
        var coins = Scene.Obj("CoinsT", belt);
        for (int i = 1; i <= 3; i++)
        {
            Scene.Obj("Coin" + i, coins).transform.localPosition = new Vector3(-0.9f * i, 0, 0);
            Scene.Obj("CoinD" + i, belt).transform.localPosition = new Vector3(2 * i - 4, 0, 0);
            Scene.Obj("Basket" + i).transform.localPosition = new Vector3(2 * i - 4, -2.5f, 0);
        }
    }
}
