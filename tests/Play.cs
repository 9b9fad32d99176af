using System;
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

    public Play(RuntimePlatform platform = RuntimePlatform.Android, string prefs = null, int seed = 1)
    {
        Console.SetOut(_output);
        Application.platform = platform;
        UnityEngine.Random.seed = seed;
        PlayerPrefs.path = prefs ?? Path.GetTempFileName();
        if (prefs == null) { File.Delete(PlayerPrefs.path); }
        GoogleGamesBinding.SignOut();
        Social.Reset();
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

    /// <summary>From launch to the first frame of a round of the given mode.</summary>
    public Play StartRound(string modeButton)
    {
        Do("wait 7");
        GameObject.Find("MainMenu").GetComponent<Menu>().Show(false);
        return Do("press " + modeButton, "wait 0.02");
    }

    public void Dispose() { Console.SetOut(_console); }
}
