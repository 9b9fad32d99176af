using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The console start: does the engine's part. It loads the first scene, then reads the device's
/// commands from standard input, one a line, runs the frames and prints what the screen shows.
/// Options: --platform NAME (Android by default), --seed N, --prefs FILE.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1], true); break;
                case "--seed": UnityEngine.Random.seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                case "--prefs": PlayerPrefs.path = args[i + 1]; break;
                default:
                    Console.WriteLine("unknown option: " + args[i]);
                    return 2;
            }
        }

        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") { break; }
            Execute(line);
        }
        return 0;
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command of the device; an unknown one is answered and skipped.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) { return; }
        try
        {
            switch (words[0] + "/" + (words.Length - 1))
            {
                case "wait/1": Engine.Run(Number(words[1])); return;
                case "press/1":
                    if (!Engine.Press(words[1])) { Console.WriteLine("nothing to press named " + words[1]); }
                    return;
                case "touch/3": Input.SetTouch(int.Parse(words[1]), new Vector2(Number(words[2]), Number(words[3]))); return;
                case "lift/1": Input.LiftTouch(int.Parse(words[1])); return;
                case "mouse/3":
                    Input.SetMouse(new Vector2(Number(words[1]), Number(words[2])), words[3].Contains("0"), words[3].Contains("1"), words[3].Contains("2"));
                    return;
                case "tilt/3": Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); return;
                case "background/0": Engine.ApplicationPause(true); return;
                case "foreground/0": Engine.ApplicationPause(false); return;
                case "show/0": Console.Write(Screenshot()); return;
            }
        }
        catch (FormatException)
        {
        }
        Console.WriteLine("unknown command: " + line.Trim());
    }

    /// <summary>What the screen shows, as text.</summary>
    public static string Screenshot()
    {
        StringBuilder s = new StringBuilder();
        Game game = Game.CurrentGame();
        if (game == null)
        {
            return "intro movie\n";
        }
        Player player = Player.CurrentPlayer();
        Level level = Level.CurrentLevel();
        s.AppendFormat(CultureInfo.InvariantCulture, "state: {0} | rank: {1} | clock: {2:F1} | mass: {3} | size: {4} | score: {5}\n",
            game.State, game.Rank, level.timeRemaining, player.CurrentMass, player.sizeValue.Size, player.scoreValue.Score);
        Camera viewport = GameObject.Find("ViewportCamera").GetComponent<Camera>();
        s.AppendFormat("screen: {0} | viewport rect: {1}\n", Screen.orientation, viewport.rect);

        List<string> labels = new List<string>(), sprites = new List<string>(), collidables = new List<string>(), constellations = new List<string>();
        foreach (GameObject go in Engine.Objects)
        {
            Vector3 p = go.transform.position;
            BackgroundConstellation constellation = go.GetComponent<BackgroundConstellation>();
            if (constellation != null)
            {
                constellations.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2:F0}, {3:F0})", go.name, constellation.Type, p.x, p.y));
            }
            AbstractCollidables collidable = go.GetComponent<AbstractCollidables>();
            if (collidable != null)
            {
                collidables.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:F0}, {2:F0}) {3:+0;-0}", go.name, p.x, p.y, collidable.pointsAmount));
            }
            UIWidget widget = go.GetComponent<UIWidget>();
            bool onScreen = Math.Abs(p.x) <= Screen.width / 2 && Math.Abs(p.y) <= Screen.height / 2;
            if (go.layer != Scenes.UILayer || widget == null || !widget.enabled || widget.alpha < 0.01f || !onScreen) { continue; }
            UILabel label = widget as UILabel;
            if (label != null && label.text.Length > 0) { labels.Add(go.name + " \"" + label.text.Replace("\n", "\\n") + "\""); }
            UISprite sprite = widget as UISprite;
            if (sprite != null) { sprites.Add(sprite.spriteName == go.name ? go.name : go.name + "=" + sprite.spriteName); }
        }
        s.Append("labels: ").Append(string.Join(" | ", labels)).Append('\n');
        s.Append("sprites: ").Append(string.Join(" | ", sprites)).Append('\n');
        s.Append("collidables: ").Append(string.Join(" | ", collidables)).Append('\n');
        Vector3 meteor = player.transform.position;
        s.AppendFormat(CultureInfo.InvariantCulture, "meteor: ({0:F0}, {1:F0}) scale {2:F1}\n", meteor.x, meteor.y, player.transform.localScale.x);
        s.Append("constellations: ").Append(string.Join(" | ", constellations)).Append('\n');
        AudioSource music = game.audio;
        s.AppendFormat(CultureInfo.InvariantCulture, "music: {0} {1:F1} s {2}, volume {3}\n", music.clip == null ? "none" : music.clip.name, music.time,
            music.isPlaying ? "playing" : music.time > 0 ? "paused" : "stopped", music.volume);
        return s.ToString();
    }
}
