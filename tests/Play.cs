using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game as the console start makes it: the start's scenes on a fresh PlayerPrefs
/// file, the device's commands, and what it printed.
/// </summary>
public sealed class Play : IDisposable
{
    readonly StringWriter _output = new StringWriter();
    readonly TextWriter _console = Console.Out;

    /// <summary>
    /// A returning player has picked a mode before, so the main menu opens. The same Game Center
    /// player keeps what was reported to Game Center before.
    /// </summary>
    public Play(RuntimePlatform platform = RuntimePlatform.Android, string prefs = null, bool returning = true, int seed = 1,
        bool sameGameCenterPlayer = false)
    {
        Console.SetOut(_output);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.platform = platform;
        UnityEngine.Random.seed = seed;
        if (prefs == null)
        {
            prefs = Path.GetTempFileName();
            File.WriteAllText(prefs, returning ? "player.hasplayedonce\t1\n" : "");
        }
        PlayerPrefs.path = prefs;
        GoogleGamesBinding.SignOut();
        if (!sameGameCenterPlayer) { Social.Reset(); }
        Scenes.Start();
    }

    public string Output { get { return _output.ToString(); } }

    public Game Game { get { return Game.CurrentGame(); } }
    public Level Level { get { return Level.CurrentLevel(); } }
    public Player Player { get { return Player.CurrentPlayer(); } }

    /// <summary>Runs the device's commands, one a line.</summary>
    public Play Do(params string[] lines)
    {
        foreach (string line in lines) { Program.Execute(line); }
        return this;
    }

    /// <summary>From launch, through the main menu, into a round of the mode of that button.</summary>
    public Play Round(string modeButton)
    {
        return Do("wait 7", "press " + modeButton, "wait 0.1");
    }

    /// <summary>Holds the round before its spawning, clock and erosion start.</summary>
    public Play Hold()
    {
        Level.timeBeforeStartSpawning = 1000;
        return this;
    }

    /// <summary>Spawns a prefab the way the level does, then puts it on the meteor.</summary>
    public GameObject Drop(string prefab)
    {
        GameObject original = Resources.Load(prefab) as GameObject;
        GameObject go = UnityEngine.Object.Instantiate(original) as GameObject;
        go.transform.parent = Level.gameSprites.transform;
        go.transform.localScale = original.transform.localScale;
        go.SendMessage("Spawn");
        go.transform.localPosition = Player.transform.localPosition;
        return go;
    }

    public void Dispose() { Console.SetOut(_console); }
}
