/*
 * Registers the packing level with Host and loads it, then advances the game in 0.1 s runs until
 * 60 s of game time or until another level is loaded. It exits 0 only when no script error was
 * caught and level 8 is loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Plays the packing level as Unity's player would: it taps the Handle whenever its button is
// enabled and the Next button once it has come in, and prints what it reads from the scene.
Host.AddLevel(PackingLevel.Index, PackingLevel.Name, PackingLevel.Build);
Application.LoadLevel(PackingLevel.Name);
// LoadLevel only records the request, so one short run is needed before the loaded level and its
// objects can be read.
Host.Run(0.02f);
Console.WriteLine($"Loaded level {Application.loadedLevel}, {Application.loadedLevelName}");
PackingObj level = UnityEngine.Object.FindObjectOfType<PackingObj>();
// The set keeps each coin to one printed line, though it stays under its basket across many
// checks.
var seen = new HashSet<GameObject>();
while (Time.time < 60)
{
    Host.Run(0.1f);
    if (Application.loadedLevelName != PackingLevel.Name) break;
    // A new controller object means the level was loaded again; the old one, once destroyed,
    // compares equal to null, so the check still differs.
    if (UnityEngine.Object.FindObjectOfType<PackingObj>() != level)
    {
        level = UnityEngine.Object.FindObjectOfType<PackingObj>();
        Console.WriteLine($"{Time.time:F2}s: {Application.loadedLevelName} reloaded, GameManager.CoinPack = {GameManager.Instance.CoinPack}");
    }
    for (int i = 1; i <= 3; i++)
    {
        Transform basket = GameObject.Find("Basket" + i).transform;
        for (int c = 0; c < basket.childCount; c++)
            if (seen.Add(basket.GetChild(c).gameObject))
                Console.WriteLine($"{Time.time:F2}s: {basket.GetChild(c).name} landed in {basket.name}; CoinsT holds {GameObject.Find("CoinsT").transform.childCount} coins");
    }
    GameObject handle = GameObject.Find("Handle");
    if (handle.GetComponent<tk2dButton>().enabled)
    {
        Console.WriteLine($"{Time.time:F2}s: Handle pressed");
        Host.Tap(handle);
    }
    GameObject next = GameObject.Find("NextBtn");
    // Next starts at x 8, so it has come in once it is left of 8 with its move tween gone.
    if (next.transform.localPosition.x < 8 && !next.GetComponent<iTween>())
    {
        Console.WriteLine($"{Time.time:F2}s: Next has come in at {next.transform.localPosition}; tapped");
        Host.Tap(next);
    }
}
Console.WriteLine($"Next asked for level {Application.loadedLevel}");
foreach (var e in Host.Exceptions) Console.WriteLine($"Script error: {e.Message}");
return Host.Exceptions.Count == 0 && Application.loadedLevel == 8 ? 0 : 1;
