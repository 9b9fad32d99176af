/*
 * Drives whole launches of the game through Play, one fresh Play per case, and checks the rules
 * behind endings, mass, spawning, erosion, shake and the input schemes. Each test waits past the 7
 * s launch, usually presses a mode button, then writes fields straight onto the live Level,
 * Player, Game or input components and reads the results after more "wait" commands. Round and
 * EndRound are the shared start and finish. Play swaps Console.Out and sets static state such as
 * the platform, the random seed and the PlayerPrefs path, which is why the assembly turns test
 * parallelization off.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Collectible = AbstractCollidables.CollectibleType;

/// <summary>The rules the features rest on, each checked at its edges on the start's scenes.</summary>
public class RuleTests
{
    /// <summary>
    /// Takes the mode without its "Button" suffix; the 7 s wait lets a returning player reach the
    /// main menu before the press.
    /// </summary>
    static Play Round(Play play, string mode)
    {
        return play.Do("wait 7", "press " + mode + "Button", "wait 0.1");
    }

    static void EndRound(Play play)
    {
        // -1 puts spawning already under way, unlike Hold's 1000, and a clock of -4 is past the -3
        // s point, so the tests read an ending right after the 0.02 s wait.
        play.Level.timeBeforeStartSpawning = -1;
        play.Level.timeRemaining = -4;
        play.Do("wait 0.02");
    }

    // Ending by final mass (inclusive upper bounds) and the casualties the results then show.
    [Theory]
    [InlineData(20000, Game.Ending.SingleCasualty, "1")]
    [InlineData(20001, Game.Ending.CityDestroyed, "1,000")]
    [InlineData(60000, Game.Ending.CityDestroyed, "23,000")]
    [InlineData(60001, Game.Ending.ContinentalDestruction, "50 million")]
    [InlineData(90000, Game.Ending.ContinentalDestruction, "800 million")]
    [InlineData(90001, Game.Ending.EarthDestruction, "7 billion")]
    public void TimedEndingFollowsMass(int mass, Game.Ending ending, string casualties)
    {
        using (Play play = Round(new Play(), "Masster"))
        {
            // The data pairs show each upper bound is inclusive: 20000 still gives SingleCasualty,
            // and 20001 gives CityDestroyed.
            play.Player.CurrentMass = mass;
            EndRound(play);
            Assert.Equal(ending, play.Game.ending);
            Assert.Equal("total casualties: " + casualties, play.Game.resultsMenu.casualtiesValue.text);
        }
    }

    // Gourmet: under 12 toppings is sick whatever the share; then above 83 % happy, above 60 % sick, else dead.
    [Theory]
    [InlineData(11, 0, Game.Ending.GourmetSick)]
    [InlineData(10, 2, Game.Ending.GourmetHappy)]
    [InlineData(29, 6, Game.Ending.GourmetSick)]
    [InlineData(11, 7, Game.Ending.GourmetSick)]
    [InlineData(7, 5, Game.Ending.GourmetDead)]
    public void GourmetEndingFollowsShareOfGoodToppings(int good, int bad, Game.Ending ending)
    {
        using (Play play = Round(new Play(), "Gourmet"))
        {
            // 10 good and 2 bad make 12 toppings at 83.3 %, so happy; 29 and 6 give 82.9 %, so
            // sick; 7 and 5 give 58.3 %, so dead; 11 and 0 make only 11 toppings, so sick despite
            // 100 %.
            play.Level.GoodToppings = good;
            play.Level.BadToppings = bad;
            EndRound(play);
            Assert.Equal(ending, play.Game.ending);
        }
    }

    // Endings without a count clear an earlier run's text, and only the new ending's sprite shows.
    [Fact]
    public void EndingsWithoutCasualtiesClearTheCount()
    {
        // No round is started; the results menu is configured directly once the launch wait is
        // over.
        using (Play play = new Play().Do("wait 7"))
        {
            ResultsController results = play.Game.resultsMenu;
            foreach (Game.Ending ending in new[] { Game.Ending.GameOver, Game.Ending.GourmetHappy, Game.Ending.GourmetSick })
            {
                // CityDestroyed fills the casualty text and shows its sprite first, so each later
                // ending must actively clear both.
                results.ConfigureForEnding(Game.Ending.CityDestroyed, 60000, 10);
                results.ConfigureForEnding(ending, 60000, 20);
                Assert.Equal("", results.casualtiesValue.text);
                Assert.Equal("YOUR SCORE: 20", results.scoreLabel.text);
                Assert.Equal(0, results.cityDestroyed.alpha);
            }
            // The loop ends on GourmetSick, so only the gourmetBad sprite should be left visible.
            Assert.Equal(1, results.gourmetBad.alpha);
        }
    }

    // Invulnerability blocks losses only; mass is capped per rank (Gourmet pinned at 30000).
    [Theory]
    [InlineData("Easy", 50000, -10000, true, 50000)]
    [InlineData("Easy", 50000, 10000, true, 60000)]
    [InlineData("Easy", 50000, -10000, false, 40000)]
    [InlineData("Easy", 95000, 10000, false, 100000)]
    [InlineData("Easy", 3000, -5000, false, 0)]
    [InlineData("SuddenDeath", 8000, 5000, false, 10000)]
    [InlineData("Gourmet", 20000, 5000, false, 30000)]
    [InlineData("Gourmet", 20000, -5000, false, 30000)]
    public void AddPointsHonoursInvulnerabilityAndRankCap(string mode, int mass, int points, bool invulnerable, int expected)
    {
        using (Play play = Round(new Play(), mode))
        {
            // Cases: Easy 95000 + 10000 stops at 100000, 3000 - 5000 stops at 0, SuddenDeath caps
            // at 10000, and Gourmet ends at 30000 whether points are added or taken.
            play.Player.CurrentMass = mass;
            play.Player.isInvulnerable = invulnerable;
            play.Player.AddPoints(points);
            Assert.Equal(expected, play.Player.CurrentMass);
        }
    }

    // Every zone chart of every playable rank (and later checkpoints) holds exactly its counts, no empty slot.
    [Fact]
    public void SpawnChartsFillEverySlot()
    {
        using (Play play = new Play().Do("wait 7"))
        {
            Level level = play.Level;
            Game.GameRank[] ranks = { Game.GameRank.Easy, Game.GameRank.Medium, Game.GameRank.Masster,
                                      Game.GameRank.Gourmet, Game.GameRank.Infinite, Game.GameRank.SuddenDeath };
            string[] charts = { "deepSpawnChart", "middleSpawnChart", "closeSpawnChart" };
            foreach (Game.GameRank rank in ranks)
            {
                foreach (int checkpoint in new[] { 0, 1, 7 })
                {
                    play.Game.Rank = rank;
                    level.checkpointCount = checkpoint;
                    // Rebuilds the three zone charts for the rank and checkpoint just set.
                    level.LoadSpawn();
                    for (int zone = 0; zone < 3; zone++)
                    {
                        // The charts are private arrays, so they are read through reflection.
                        int[] chart = (int[])typeof(Level).GetField(charts[zone], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(level);
                        // A 0 entry would be a slot that LoadSpawn never assigned a collectible
                        // type.
                        Assert.DoesNotContain(0, chart);
                        // Type values 1 to 19 are each counted against the number Spawn_Config
                        // asks for in that zone.
                        for (int type = 1; type < 20; type++)
                        {
                            int wanted = Spawn_Config.getValue(rank, (Level.SpaceStage)zone, (Collectible)type, checkpoint);
                            Assert.True(wanted == chart.Count(t => t == type), rank + " " + charts[zone] + " " + (Collectible)type);
                        }
                    }
                }
            }
        }
    }

    // Easy deep erosion 15 drains 1.25 a frame: the carried fraction keeps the 0.25 truncation drops; none past -3 s.
    [Fact]
    public void ErosionCarriesItsRemainder()
    {
        using (Play play = Round(new Play(), "Easy"))
        {
            Level level = play.Level;
            Player player = play.Player;
            level.deepSpawnIndex = level.middleSpawnIndex = level.closeSpawnIndex = 100000;
            level.timeBeforeStartSpawning = -1;
            player.CurrentMass = 50000;
            player.CurrentRemainder = 0;
            // One frame at about 60 fps drains 1.25: mass drops by 1 to 49999, and the 0.25 is
            // kept in CurrentRemainder.
            play.Do("wait 0.0167");
            Assert.Equal(15, level.Erosion);
            Assert.Equal(49999, player.CurrentMass);
            Assert.NotEqual(0, player.CurrentRemainder);
            play.Do("wait 0.4833");
            // 30 frames at 1.25 total 37.5, so at least 37 must be gone if no remainder is lost.
            Assert.True(player.CurrentMass <= 50000 - 37, "mass after 30 frames: " + player.CurrentMass);

            // A clock of -3.5 is past -3 s, so a further 0.1 s must leave mass unchanged.
            level.timeRemaining = -3.5f;
            float mass = player.CurrentMass;
            play.Do("wait 0.1");
            Assert.Equal(mass, player.CurrentMass);
        }
    }

    // The shake setters only raise it; frames that ask for no shake leave it; Reset calms it.
    [Fact]
    public void ShakeOnlyRisesUntilReset()
    {
        using (Play play = Round(new Play(), "Easy"))
        {
            Level level = play.Level;
            level.ShakeLevel(9, 1);
            // Lower power and shorter time than the current shake, so both values are kept.
            level.ShakeLevel(2, 0.5f);
            Assert.Equal(9, level.ShakePower);
            Assert.Equal(1, level.ShakeTime);
            // Half a second counts the time down to about 0.5 while the power stays at 9.
            play.Do("wait 0.5");
            Assert.Equal(9, level.ShakePower);
            Assert.InRange(level.ShakeTime, 0.45f, 0.55f);
            // The setters only raise: 13 replaces 9, but 0.2 is below the remaining 0.5 and is
            // ignored.
            level.ShakePower = 13;
            level.ShakeTime = 0.2f;
            Assert.Equal(13, level.ShakePower);
            Assert.InRange(level.ShakeTime, 0.45f, 0.55f);
            level.Reset();
            Assert.Equal(0, level.ShakePower);
            Assert.Equal(0, level.ShakeTime);
        }
    }

    // Tap and hold: zero within 25 camera units (1.2 px each, origin mid-screen), linear ramp to 100, unit beyond.
    [Theory]
    [InlineData(10, 0)]
    [InlineData(25, 0)]
    [InlineData(26, 1 / 75f)]
    [InlineData(62.5f, 0.5f)]
    [InlineData(100, 1)]
    [InlineData(150, 1)]
    public void TouchSteeringEasesPastDeadZone(float distance, float magnitude)
    {
        using (Play play = new Play().Do("wait 7"))
        {
            GameObject input = GameObject.Find("InputManager");
            Vector3 meteor = play.Player.transform.localPosition;
            // Converts camera units to screen pixels: 1.2 px a unit from a mid-screen origin of
            // (320, 480), offset along x only.
            Vector2 touch = new Vector2(320 + (meteor.x + distance) * 1.2f, 480 + meteor.y * 1.2f);
            // Both tap and hold-and-drag must ease the same way; (d - 25) / 75 gives 1/75 at 26
            // and 0.5 at 62.5.
            foreach (Vector2 v in new[] { input.GetComponent<TapToMove>().NormalizeDirectionToPosition(touch),
                                          input.GetComponent<HoldAndDrag>().NormalizeDirectionToPosition(touch) })
            {
                Assert.Equal(magnitude, v.x, 3);
                Assert.Equal(0, v.y, 3);
            }
        }
    }

    // The thumbstick gives the offset back to where the finger went down over its radius, at most 1.
    [Fact]
    public void ThumbstickNormalizesToItsRadius()
    {
        // The first touch puts the finger down at mid-screen, the point later offsets are measured
        // from.
        using (Play play = new Play().Do("wait 7", "touch 0 320 480", "wait 0.0167"))
        {
            VirtualThumbstick stick = GameObject.Find("InputManager").GetComponent<VirtualThumbstick>();
            float[][] cases = { new[] { 50f, 0, -0.5f, 0 }, new[] { 0, -30f, 0, 0.3f }, new[] { 300f, 0, -1, 0 }, new[] { 60f, 80f, -0.6f, -0.8f } };
            foreach (float[] c in cases)
            {
                // Axes come out as the negated offset over a radius of 100: (50, 0) gives (-0.5,
                // 0), (0, -30) gives (0, 0.3), (300, 0) is clamped to (-1, 0), and (60, 80) gives
                // (-0.6, -0.8).
                play.Do(FormattableString.Invariant($"touch 0 {320 + c[0]} {480 + c[1]}"), "wait 0.0167");
                Assert.Equal(c[2], stick.axes.x, 3);
                Assert.Equal(c[3], stick.axes.y, 3);
            }
        }
    }

    // Tilt (cases: level, x, y, axes): below deadZone 0.1 after the level's gain an axis is 0, else gain, clamped to 1.
    [Fact]
    public void TiltHasDeadZoneAfterGain()
    {
        using (Play play = new Play().Do("wait 7"))
        {
            AccelerometerInput tilt = GameObject.Find("InputManager").GetComponent<AccelerometerInput>();
            // Level 3 has gain 10, so 0.009 becomes 0.09 and falls in the dead zone, 0.011 becomes
            // 0.11 and is kept, and 0.3 becomes 3, clamped to 1. Level 1 (gain 2) takes 0.04 to
            // 0.08, which is zeroed; level 5 (gain 20) takes it to 0.8.
            float[][] cases = { new[] { 3, 0.009f, -0.009f, 0, 0 }, new[] { 3, 0.011f, -0.05f, 0.11f, -0.5f },
                                new[] { 3, 0.3f, 0, 1, 0 }, new[] { 1, 0.04f, 0, 0, 0 }, new[] { 5, 0.04f, 0, 0.8f, 0 } };
            foreach (float[] c in cases)
            {
                tilt.Sensitivity = (int)c[0];
                // Four seconds lets the smoothing settle on the new tilt before the axes are read.
                play.Do(FormattableString.Invariant($"tilt {c[1]} {c[2]} 0"), "wait 4");
                Assert.Equal(c[3], tilt.axes.x, 3);
                Assert.Equal(c[4], tilt.axes.y, 3);
            }
        }
    }

    // Sensitivity is kept in 1..5, each level sets {gain, smooth}, and the level is saved for the next launch.
    [Fact]
    public void SensitivityLevelsClampAndPersist()
    {
        string prefs;
        // Indexed by level, so slot 0 is an unused null; each entry is {gain, smooth}.
        float[][] levels = { null, new[] { 2f, 2 }, new[] { 5f, 3 }, new[] { 10f, 4 }, new[] { 15f, 6 }, new[] { 20f, 8 } };
        using (Play play = new Play().Do("wait 7"))
        {
            AccelerometerInput tilt = GameObject.Find("InputManager").GetComponent<AccelerometerInput>();
            // A fresh prefs file starts at level 3.
            Assert.Equal(3, tilt.Sensitivity);
            for (int value = -1; value <= 7; value++)
            {
                tilt.Sensitivity = value;
                // Values from -1 to 7 are clamped to 1..5; the pref must hold the clamped level
                // after each set.
                int level = Math.Min(Math.Max(value, 1), 5);
                Assert.Equal(level, tilt.Sensitivity);
                Assert.Equal(levels[level][0], tilt.horizontalSensitivity);
                Assert.Equal(levels[level][0], tilt.verticalSensitivity);
                Assert.Equal(levels[level][1], tilt.smooth);
                Assert.Equal(level, PlayerPrefs.GetInt("controls.acclerometer.sensitivity", 0));
            }
            tilt.Sensitivity = 2;
            prefs = PlayerPrefs.path;
        }
        // A new Play on the same prefs file stands for the next launch; level 2 should come back
        // with its gain of 5.
        using (Play play = new Play(prefs: prefs).Do("wait 7"))
        {
            AccelerometerInput tilt = GameObject.Find("InputManager").GetComponent<AccelerometerInput>();
            Assert.Equal(2, tilt.Sensitivity);
            Assert.Equal(5, tilt.horizontalSensitivity);
        }
    }
}
