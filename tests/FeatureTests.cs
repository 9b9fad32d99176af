/*
 * Xunit tests that play the game from its start the way a player would, one test per feature. Each
 * test opens one or more Play sessions in using blocks, drives them with Do commands ("wait",
 * "press", "touch", "lift", "tilt", "mouse", "background"), and checks play.Output,
 * Program.Screenshot() text and PlayerPrefs. Progress carries from one session to the next by
 * passing the earlier PlayerPrefs.path as prefs. Many tests set fields such as CurrentMass,
 * isInvulnerable, timeRemaining and timeBeforeStartSpawning directly, so a case is reached in a
 * fraction of a second instead of a full round.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One short test for each feature of the game, driven from the start as a player would.</summary>
public class FeatureTests
{
    [Fact]
    public void StartShowsIntroScreenToNewPlayerAndMainMenuToReturningOne()
    {
        string prefs;
        // returning: false makes this the first-run path: the intro movie plays Hidden, and the
        // screen offers IntroPlayButton instead of the rank buttons.
        using (Play play = new Play(returning: false))
        {
            // Seven seconds carries the session past the intro movie into the main menu; later
            // tests use the same wait before pressing menu buttons.
            play.Do("wait 7");
            Assert.Contains("[Movie] Combined-Intro.mp4 (Hidden)", play.Output);
            Assert.Contains("[Flurry] start session ANDROID_APP_KEY", play.Output);
            Assert.Contains("[GooglePlay] signed in", play.Output);
            Assert.Equal(Game.GameState.MainMenu, play.Game.State);
            Assert.Contains("IntroPlayButton", Program.Screenshot());
            Assert.DoesNotContain("EasyButton", Program.Screenshot());
            play.Do("press IntroPlayButton", "wait 1");
            Assert.Equal(Game.GameState.Ingame, play.Game.State);
            Assert.Equal(Game.GameRank.Easy, play.Game.Rank);
            // Kept so the second session reopens the same prefs file, which turns it into a
            // returning player.
            prefs = PlayerPrefs.path;
        }
        using (Play play = new Play(prefs: prefs))
        {
            play.Do("wait 7");
            // A returning player gets the same intro but with CancelOnInput, and lands on the rank
            // buttons instead of IntroPlayButton.
            Assert.Contains("[Movie] Combined-Intro.mp4 (CancelOnInput)", play.Output);
            Assert.Contains("EasyButton", Program.Screenshot());
            Assert.DoesNotContain("IntroPlayButton", Program.Screenshot());
        }
    }

    [Fact]
    public void TimedRoundEndsAfterItsClockInTheEndingItsMassDecides()
    {
        using (Play play = new Play())
        {
            play.Round("MediumButton");
            int frames = 0;
            // 90 * 60 = 5400 steps caps the loop at 90 s, well above the expected 72 s (4320
            // steps), so a round that never ends fails the InRange check instead of hanging.
            while (play.Game.State == Game.GameState.Ingame && frames < 90 * 60)
            {
                // Reset on every step, so no hit can end the round early or change the mass, and
                // the ending is decided by the 50000 mass alone.
                play.Player.isInvulnerable = true;
                play.Player.CurrentMass = 50000;
                Engine.Step();
                frames++;
            }
            // 2 s before spawning, the 6 s bonus at half speed (12 s), 54 s, then 4 s past zero.
            Assert.InRange(frames / 60f, 71.8f, 72.1f);
            Assert.Equal(Game.Ending.CityDestroyed, play.Game.ending);
            // The ending screen must not appear at 2 s but must appear by 2.2 s, which pins when
            // it shows up.
            play.Do("wait 2");
            Assert.DoesNotContain("CityDestroyedEnding", Program.Screenshot());
            play.Do("wait 0.2");
            string screen = Program.Screenshot();
            Assert.Contains("[Movie] EndingCityDestruction.mp4 (Hidden)", play.Output);
            Assert.Contains("CityDestroyedEnding", screen);
            Assert.Contains("CasualtiesValue \"total casualties: 17,000\"", screen);
            Assert.Contains("ResultsScore \"YOUR SCORE: " + play.Player.scoreValue.Score + "\"", screen);
        }
    }

    [Fact]
    public void HittingCollidablesChangesMassAndScore()
    {
        using (Play play = new Play())
        {
            play.Round("EasyButton").Hold();
            play.Drop("Asteroid");
            play.Do("wait 0.1");
            // The asteroid sets mass to 22000 and score to 200; the next mine then takes 10000
            // mass and the whole 200 score (22000 to 12000, 200 to 0).
            Assert.Equal(22000, play.Player.CurrentMass);
            Assert.Equal(200, play.Player.scoreValue.Score);
            Assert.Equal(1, PlayerPrefs.GetInt("collectible.Asteroid", 0));
            // A second later the asteroid must be gone from the scene, not just counted.
            play.Do("wait 1");
            Assert.Empty(Object.FindObjectsOfType(typeof(Asteroid)));

            play.Drop("Mine");
            play.Do("wait 0.1");
            Assert.Equal(12000, play.Player.CurrentMass);
            Assert.Equal(0, play.Player.scoreValue.Score);
            Assert.NotNull(GameObject.Find("Explosion(Clone)"));

            play.Drop("UFO");
            play.Do("wait 0.1");
            // The UFO turns on invulnerability and adds 1000 mass (12000 to 13000); the mine that
            // follows changes nothing while it lasts.
            Assert.True(play.Player.isInvulnerable);
            Assert.Equal(13000, play.Player.CurrentMass);
            play.Drop("Mine");
            play.Do("wait 0.1");
            Assert.Equal(13000, play.Player.CurrentMass);

            // Five seconds lets the invulnerability run out, so the black hole can act on the
            // mass.
            play.Do("wait 5");
            float before = play.Player.CurrentMass;
            play.Drop("BlackHole");
            play.Do("wait 0.3");
            // Within 0.3 s the black hole must drain more than 2000 mass.
            Assert.True(play.Player.CurrentMass < before - 2000);
            Assert.NotNull(GameObject.Find("SuckedIn(Clone)"));

            // A satellite on the screen weaves across it, setting off to the right.
            GameObject satellite = play.Drop("Satellite");
            // Moved to a spot on the screen; from x = -200 it must pass -150, more than 50 units
            // to the right, within half a second.
            satellite.transform.localPosition = new Vector3(-200, -350, -3);
            play.Do("wait 0.5");
            Assert.True(satellite.transform.localPosition.x > -150);
        }
    }

    [Fact]
    public void MassAtFiveThousandEndsInGameOver()
    {
        using (Play play = new Play())
        {
            play.Round("EasyButton").Hold();
            // The mine takes 10000, as in the collidables test, so 15000 drops to 5000, the mass
            // at which the round ends in GameOver.
            play.Player.CurrentMass = 15000;
            play.Drop("Mine");
            play.Do("wait 0.1");
            Assert.Equal(Game.GameState.Results, play.Game.State);
            Assert.Equal(Game.Ending.GameOver, play.Game.ending);
            play.Do("wait 2.2");
            string screen = Program.Screenshot();
            Assert.Contains("GameOverLabel=GameOver", screen);
            Assert.Contains("GameOverEnding", screen);
            // Pressing the label must take the game-over screen away.
            play.Do("press GameOverLabel", "wait 0.1");
            Assert.DoesNotContain("GameOverLabel", Program.Screenshot());
        }
    }

    [Fact]
    public void GourmetEndsByTheShareOfWantedToppings()
    {
        using (Play play = new Play())
        {
            play.Round("GourmetButton").Hold().Do("wait 3");
            AbstractCollidables.CollectibleType wanted = play.Level.gourmetGoal;
            Assert.NotEqual(AbstractCollidables.CollectibleType.None, wanted);
            Assert.Matches("constellations: .*Constellation\\(Clone\\) " + wanted + " ", Program.Screenshot());
            string[] toppings = { "Anchovy", "BellPepper", "Mushroom", "Pepperoni" };
            // The bad topping is the first in the list unless that one is wanted, in which case
            // the second; it can never equal the wanted one.
            string good = wanted.ToString(), bad = toppings[0] == good ? toppings[1] : toppings[0];
            for (int i = 0; i < 12; i++)
            {
                // The first of 12 drops is the bad topping and the other 11 are good, matching the
                // 11/1 counts below.
                play.Drop(i == 0 ? bad : good);
                play.Do("wait 0.1");
            }
            Assert.Equal(11, play.Level.GoodToppings);
            Assert.Equal(1, play.Level.BadToppings);
            Assert.Equal(30000, play.Player.CurrentMass);
            play.Level.timeBeforeStartSpawning = 0;
            // With the 4 s that follow zero on the clock, -3.9 leaves 0.1 s, so the 0.5 s wait
            // reaches the ending.
            play.Level.timeRemaining = -3.9f;
            play.Do("wait 0.5");
            Assert.Equal(Game.Ending.GourmetHappy, play.Game.ending);
            play.Do("wait 2.1");
            Assert.Contains("[Movie] EndingGourmetHappy.mp4", play.Output);
        }
    }

    [Fact]
    public void InfiniteCheckpointSiphonsMassIntoScoreAndStartsNextRound()
    {
        using (Play play = new Play())
        {
            play.Round("InfiniteButton").Hold().Do("wait 1");
            Assert.Contains("InfiniteRoundLabel \"Infinite\\nRound 1\"", Program.Screenshot());
            play.Player.CurrentMass = 30000;
            // -3.1 puts the clock 0.9 s before the 4 s that follow zero, so the 3.2 s wait covers
            // the checkpoint siphon.
            play.Level.timeRemaining = -3.1f;
            play.Do("wait 3.2");
            // 16 steps of 100 points each, mass held at 20000 at the least.
            Assert.Equal(1600, play.Player.scoreValue.Score);
            Assert.Equal(0, play.Level.checkpointCount);
            // The checkpoint count rises only after the siphon, 1.5 s later, and the next round
            // starts with a clock of just under 60 s.
            play.Do("wait 1.5");
            Assert.Equal(1, play.Level.checkpointCount);
            Assert.InRange(play.Level.timeRemaining, 59, 60);
            Assert.Contains("InfiniteRoundLabel \"Infinite\\nRound 2\"", Program.Screenshot());
        }
    }

    [Fact]
    public void SuddenDeathPaysCheckpointBonusCapsMassAndHoldsSpawnsWhileHazardShows()
    {
        using (Play play = new Play())
        {
            play.Round("SuddenDeathButton").Hold();
            play.Drop("Asteroid");
            play.Do("wait 0.1");
            // In sudden death the asteroid leaves mass at 10000 rather than the 22000 seen on
            // Easy.
            Assert.Equal(10000, play.Player.CurrentMass);
            Assert.Equal(200, play.Player.scoreValue.Score);

            // A mine held on the screen keeps the charts from spawning.
            GameObject mine = play.Drop("Mine");
            // Turning off the collider keeps the mine from hitting the player while it stays on
            // the screen.
            mine.GetComponent<Collider>().enabled = false;
            mine.transform.localPosition = new Vector3(-200, -350, -3);
            // Zeroed so spawning would start at once if the mine did not hold it back.
            play.Level.timeBeforeStartSpawning = 0;
            play.Do("wait 2");
            // The only collidable must be the held mine; once it is destroyed, new ones appear
            // within 2 s.
            Assert.Single(Object.FindObjectsOfType(typeof(AbstractCollidables)));
            Object.Destroy(mine);
            play.Do("wait 2");
            Assert.NotEmpty(Object.FindObjectsOfType(typeof(AbstractCollidables)));

            play.Player.isInvulnerable = true;
            // 6000 mass and a clock at -3.1 start the checkpoint; its bonus adds 100 points within
            // 0.1 s.
            play.Player.CurrentMass = 6000;
            play.Level.timeRemaining = -3.1f;
            int score = play.Player.scoreValue.Score;
            play.Do("wait 0.1");
            Assert.Equal(score + 100, play.Player.scoreValue.Score);
            // Invulnerability lasts 5 s: renewed once, the spawns can't end the round before the checkpoint.
            play.Do("wait 4");
            play.Player.isInvulnerable = true;
            play.Do("wait 4");
            Assert.Equal(1, play.Level.checkpointCount);
            // After the checkpoint, mass must be back between 9900 and 10000.
            Assert.InRange(play.Player.CurrentMass, 9900, 10000);
            Assert.Contains("Sudden Death\\nRound 2", Program.Screenshot());
        }
    }

    /// <summary>How far the meteor moves sideways from the middle of the screen.</summary>
    static float Steer(Play play, params string[] commands)
    {
        // Zeroing the position first makes the returned x the sideways move made by the commands
        // alone.
        play.Player.transform.localPosition = Vector3.zero;
        play.Do(commands);
        return play.Player.transform.localPosition.x;
    }

    /// <summary>Picks a scheme in the control selector from the pause menu, then resumes.</summary>
    static void Choose(Play play, string toggle)
    {
        // The presses go in menu order: pause, settings, controls, the toggle, then back out of
        // each screen and resume; a different order would press buttons not yet on the screen.
        play.Do("press PauseButton", "press PauseSettingsButton", "press ControlsButton", "press " + toggle,
                "press ControlsBackButton", "press SettingsBackButton", "press ResumeButton", "wait 1");
    }

    [Fact]
    public void EachControlSchemeSteersTowardTheInputAndDashes()
    {
        string prefs;
        using (Play play = new Play())
        {
            play.Round("EasyButton").Hold();
            // Tilting right (0.2) must move the meteor more than 50 to the right in half a second;
            // a short touch at x = 100 then dashes in this scheme.
            Assert.True(Steer(play, "tilt 0.2 0 0", "wait 0.5") > 50);
            play.Do("tilt 0 0 0", "touch 0 100 480", "wait 0.02", "lift 0");
            Assert.True(play.Player.isDashing);

            Choose(play, "TapToggle");
            Assert.Equal(InputManager.ControlType.TapToMove, InputManager.Instance.controlType);
            // In TapToMove, a tap at x = 100 must move the meteor more than 50 to the left, while
            // x = 600 moves it right in the other schemes.
            Assert.True(Steer(play, "touch 0 100 480", "wait 0.1", "lift 0", "wait 0.5") < -50);
            // Two taps 0.05 s apart in the same place make a dash.
            play.Do("touch 0 100 480", "wait 0.05", "lift 0", "wait 0.05", "touch 0 100 480", "wait 0.02");
            Assert.True(play.Player.isDashing);
            play.Do("lift 0", "wait 1");

            Choose(play, "HoldToggle");
            Assert.True(Steer(play, "touch 0 600 480", "wait 0.5") > 50);
            // In HoldAndDrag, a second finger going down while the first is held makes the dash.
            play.Do("touch 0 600 480", "wait 0.1", "touch 1 300 300", "wait 0.02");
            Assert.True(play.Player.isDashing);
            play.Do("lift 0", "lift 1", "wait 0.1");
            prefs = PlayerPrefs.path;
        }
        // Written to the prefs file saved by the last session, so the next session starts with the
        // VirtualThumbstick scheme without going through the menus.
        PlayerPrefs.SetInt("input.controlType", (int)InputManager.ControlType.VirtualThumbstick);
        PlayerPrefs.Save();
        using (Play play = new Play(prefs: prefs))
        {
            play.Round("EasyButton").Hold();
            // The stick points from the moving finger back to where it went down.
            string[] drag = new string[60];
            // i runs over even numbers only, so i % 4 is 0 or 2 and the finger alternates between
            // x = 400 and 402, moving on every 0.017 s frame: i = 0 gives 400, i = 2 gives 402, i
            // = 4 gives 400 again.
            for (int i = 0; i < 60; i += 2)
            {
                drag[i] = "touch 0 " + (400 + i % 4) + " 480";
                drag[i + 1] = "wait 0.017";
            }
            // The finger goes down at 320, so the stick points from around 400 back toward 320 and
            // the meteor must move left.
            play.Do("touch 0 320 480", "wait 0.05");
            Assert.True(Steer(play, drag) < -50);
            play.Do("touch 1 100 100", "wait 0.02");
            Assert.True(play.Player.isDashing);
        }
        // A Linux player session on the same prefs drives the game with the mouse instead of
        // touches.
        using (Play play = new Play(RuntimePlatform.LinuxPlayer, prefs))
        {
            play.Round("EasyButton").Hold();
            Assert.True(Steer(play, "mouse 320 480 0", "wait 0.05", "mouse 400 480 0", "wait 0.5") < -50);
            // Asserts the exact point count of the InputManager's LineRenderer after the drag.
            Assert.Equal(129, GameObject.Find("InputManager").GetComponent<LineRenderer>().positionCount);
            play.Do("mouse 400 480 01", "wait 0.02");
            Assert.True(play.Player.isDashing);
            play.Do("mouse 400 480 -");
            Choose(play, "TapToggle");
            // After switching to TapToggle, the mouse moves the meteor toward x = 600, to the
            // right.
            Assert.True(Steer(play, "mouse 600 480 0", "wait 0.5") > 50);
        }
    }

    [Fact]
    public void PauseByButtonAndBackgroundResumesMusicWhereItStopped()
    {
        using (Play play = new Play())
        {
            play.Round("EasyButton").Do("wait 3");
            AudioSource music = play.Game.audio;
            // Taken before pausing, so after resume the music must pick up within 0.2 s of this
            // point instead of restarting.
            float at = music.time;
            play.Do("press PauseButton", "wait 2");
            Assert.Equal(Game.GameState.Paused, play.Game.State);
            Assert.False(music.isPlaying);
            Assert.Contains("ResumeButton", Program.Screenshot());
            Assert.Contains(" paused, volume", Program.Screenshot());
            // The clock read during the pause must be unchanged a second later.
            float clock = play.Level.timeRemaining;
            play.Do("wait 1");
            Assert.Equal(clock, play.Level.timeRemaining);
            play.Do("press ResumeButton", "wait 0.1");
            Assert.Equal(Game.GameState.Ingame, play.Game.State);
            Assert.True(music.isPlaying);
            Assert.InRange(music.time, at, at + 0.2f);

            // Going to the background pauses the game, and coming back to the foreground must not
            // resume it by itself.
            play.Do("background");
            Assert.Equal(Game.GameState.Paused, play.Game.State);
            play.Do("foreground", "wait 0.5");
            Assert.Equal(Game.GameState.Paused, play.Game.State);
            Assert.Contains("ResumeButton", Program.Screenshot());
        }
    }

    [Fact]
    public void RestartReturnToMainMenuAndContinue()
    {
        using (Play play = new Play())
        {
            play.Round("MassterButton").Do("wait 3");
            // Restart keeps the Masster rank but starts over at score 0.
            play.Do("press PauseButton", "press RestartButton", "wait 0.1");
            Assert.Equal(Game.GameState.Ingame, play.Game.State);
            Assert.Equal(Game.GameRank.Masster, play.Game.Rank);
            Assert.Equal(0, play.Player.scoreValue.Score);

            play.Do("press PauseButton", "press PauseMainMenuButton", "wait 1");
            Assert.Equal(Game.GameState.MainMenu, play.Game.State);
            Assert.Contains("MassterButton", Program.Screenshot());

            play.Do("press MediumButton", "wait 0.1").Hold();
            play.Do("press ContinueButton");
            Assert.Equal(Game.GameState.Ingame, play.Game.State);
            // 6000 mass less the mine's 10000 ends the round; on the results screen ContinueButton
            // goes back to the menu and clears the rank.
            play.Player.CurrentMass = 6000;
            play.Drop("Mine");
            play.Do("wait 2.2", "press ContinueButton", "wait 1");
            Assert.Equal(Game.GameState.MainMenu, play.Game.State);
            Assert.Equal(Game.GameRank.None, play.Game.Rank);
            Assert.Contains("EasyButton", Program.Screenshot());
            Assert.DoesNotContain("ContinueButton", Program.Screenshot());
            // By then ResultsRestartButton is off the screen, so its press is refused with the
            // "nothing to press" line while EasyButton still starts a round.
            play.Do("press ResultsRestartButton", "press EasyButton", "wait 0.1");
            Assert.Contains("nothing to press named ResultsRestartButton", play.Output);
            Assert.Equal(Game.GameState.Ingame, play.Game.State);
            Assert.Equal(Game.GameRank.Easy, play.Game.Rank);
        }
    }

    [Fact]
    public void NewHighScoreIsSavedShownAndBadgedButAnEqualOneIsNot()
    {
        string prefs;
        using (Play play = new Play())
        {
            play.Round("EasyButton").Hold();
            // The satellite gives the 400 points the second session then finds as the Easy high
            // score, and mass 5000 ends the round on that score.
            play.Drop("Satellite");
            play.Do("wait 0.1");
            play.Player.CurrentMass = 5000;
            play.Do("wait 2.3");
            Assert.Contains("NewRecord", Program.Screenshot());
            prefs = PlayerPrefs.path;
        }
        using (Play play = new Play(prefs: prefs))
        {
            play.Do("wait 7", "press HighScoresButton", "wait 1");
            Assert.Contains("EasyHighScore \"400\"", Program.Screenshot());
            play.Do("press HighScoresBackButton", "press EasyButton", "wait 0.1").Hold();
            play.Drop("Satellite");
            play.Do("wait 0.1");
            play.Player.CurrentMass = 5000;
            // The second round scores the same 400, so no NewRecord badge shows and the stored
            // high score stays 400.
            play.Do("wait 2.3");
            Assert.DoesNotContain("NewRecord", Program.Screenshot());
            Assert.Equal(400, PlayerPrefs.GetInt("highscores.Easy", 0));
        }
    }

    [Fact]
    public void AchievementsCountLocallyReportToGooglePlayAndGameCenterAndLoadProgressBack()
    {
        string prefs;
        using (Play play = new Play())
        {
            play.Round("MediumButton").Hold();
            play.Drop("Mine");
            play.Do("wait 0.1");
            play.Player.isInvulnerable = true;
            play.Drop("Mine");
            play.Do("wait 0.1");
            play.Player.CurrentMass = 5000;
            play.Do("wait 0.1");
            // Console.WriteLine ends each line of the Social stub with a newline, so the trailing
            // \n matches progress reported as exactly 1 and not a longer number starting with 1.
            Assert.Contains("[GameCenter] report progress general.100mines 1\n", play.Output);
            Assert.Contains("[GameCenter] report progress general.invulnerable100mines 1\n", play.Output);
            Assert.Contains("[GameCenter] report score LEADERBOARD_ID_MEDIUM 0", play.Output);
        }
        // The local counts of the first session must be seen here: one mine and one mine hit while
        // invulnerable.
        using (Play play = new Play(sameGameCenterPlayer: true))
        {
            play.Do("wait 7");
            Assert.Equal(1, PlayerPrefs.GetInt("collectible.Mine", 0));
            Assert.Equal(1, PlayerPrefs.GetInt("invulnerable.mines", 0));

            play.Do("press SuddenDeathButton", "wait 0.1").Hold();
            play.Drop("Satellite");
            play.Do("wait 0.1");
            play.Player.CurrentMass = 5000;
            play.Do("wait 0.1");
            Assert.Contains("[GooglePlay] submit score LEADERBOARD_ID_SUDDENDEATH 400", play.Output);
            Assert.Contains("[GooglePlay] unlock achievement ACHIEVEMENT_ID_SUDDENDEATH_POSITIVESCORE", play.Output);
            Assert.Equal(1, PlayerPrefs.GetInt("played.SuddenDeath", 0));
            prefs = PlayerPrefs.path;
        }
        // All five sessions reuse the prefs path of the sudden-death session; the play-all-modes
        // unlock is expected only on Gourmet, the last one, after the other four and sudden death
        // have ended once.
        foreach (string mode in new[] { "Easy", "Medium", "Masster", "Infinite", "Gourmet" })
        {
            using (Play play = new Play(prefs: prefs))
            {
                play.Round(mode + "Button").Hold();
                play.Player.CurrentMass = 5000;
                play.Level.timeBeforeStartSpawning = 0;
                // -3.99 leaves 0.01 s before the 4 s past zero, so the 0.1 s wait ends the round
                // on its clock.
                play.Level.timeRemaining = -3.99f;
                play.Do("wait 0.1");
                Assert.Equal(mode == "Gourmet", play.Output.Contains("[GooglePlay] unlock achievement ACHIEVEMENT_ID_GENERAL_PLAYALLMODES"));
                // Every mode in the list but Gourmet submits a score when its round ends.
                Assert.Equal(mode != "Gourmet", play.Output.Contains("[GooglePlay] submit score"));
            }
        }
        using (Play play = new Play(prefs: prefs))
        {
            play.Round("EasyButton").Hold();
            play.Player.isInvulnerable = true;
            play.Drop("Mine");
            play.Do("wait 0.1");
            // Both counts go from 1 to 2, so they add to the saved values rather than starting
            // again at zero.
            Assert.Equal(2, PlayerPrefs.GetInt("invulnerable.mines", 0));
            Assert.Equal(2, PlayerPrefs.GetInt("collectible.Mine", 0));
        }
    }

    [Fact]
    public void SettingsToggleSoundSwitchControlsAndGoBack()
    {
        string prefs;
        using (Play play = new Play())
        {
            play.Do("wait 7", "press SettingsButton", "wait 1");
            Assert.Contains("SensitivityControls", Program.Screenshot());
            // Turning music and sound off sets both volumes to 0, and one press of
            // SensitivityUpButton makes the shown value 4.
            play.Do("press MusicToggle", "press SoundToggle", "press SensitivityUpButton");
            Assert.Equal(0, play.Game.MusicVolume);
            Assert.Equal(0, AudioListener.volume);
            Assert.Contains("SensitivityValue \"4\"", Program.Screenshot());
            play.Do("press ControlsButton", "press HoldToggle", "wait 1");
            Assert.Equal(InputManager.ControlType.HoldAndDrag, InputManager.Instance.controlType);
            Assert.Contains("HoldTutorialMove", Program.Screenshot());
            play.Do("press ControlsBackButton", "wait 1");
            // Going back from the controls screen must not leave the sensitivity controls showing.
            Assert.DoesNotContain("SensitivityControls", Program.Screenshot());
            play.Do("press SettingsBackButton", "wait 1");
            Assert.Contains("EasyButton", Program.Screenshot());
            prefs = PlayerPrefs.path;
        }
        using (Play play = new Play(prefs: prefs))
        {
            // The next session on the same prefs must start with music off, its toggle off, and
            // HoldAndDrag as the control scheme.
            play.Do("wait 0.1");
            Assert.Equal(0, play.Game.MusicVolume);
            Assert.False(GameObject.Find("MusicToggle").GetComponent<SettingsToggle>().State);
            Assert.Equal(InputManager.ControlType.HoldAndDrag, InputManager.Instance.controlType);
            // Opening settings from the pause menu and going back returns to the pause screen, not
            // the main menu.
            play.Round("EasyButton").Do("press PauseButton", "press PauseSettingsButton", "press SettingsBackButton", "wait 1");
            Assert.Contains("ResumeButton", Program.Screenshot());
        }
    }

    [Fact]
    public void CreditsCrawlScrollsAndWraps()
    {
        using (Play play = new Play())
        {
            play.Do("wait 7", "press CreditsButton", "wait 10");
            Transform crawl = GameObject.Find("CreditsCrawl").transform;
            // Starting at -275, ten seconds of scrolling move the crawl up 600 units (60 a second)
            // to 325.
            Assert.Equal(-275 + 600, crawl.localPosition.y, 0);
            play.Do("wait 50");
            // Without wrapping, 50 more seconds would take it far above 400, so landing between
            // -275 and 400 shows that it wrapped.
            Assert.InRange(crawl.localPosition.y, -275, 400);
            play.Do("press CreditsBackButton", "wait 1");
            // Leaving the credits puts the crawl back at its starting height of -275.
            Assert.Equal(-275, crawl.localPosition.y, 0);
        }
    }

    [Fact]
    public void PlatformButtonsSignInThenOpenTheirScreens()
    {
        using (Play play = new Play())
        {
            play.Do("wait 7");
            // Signed out first, the first press of LeaderboardsButton only signs in and opens no
            // screen; the second press opens it.
            GoogleGamesBinding.SignOut();
            play.Do("press LeaderboardsButton");
            Assert.DoesNotContain("leaderboards", play.Output);
            Assert.True(GoogleGamesBinding.GetIsSignedIn());
            play.Do("press LeaderboardsButton", "press AchievementsButton");
            Assert.Contains("[GooglePlay] show all leaderboards", play.Output);
            Assert.Contains("[GooglePlay] show all achievements", play.Output);
            // On this platform GameCenterButton does not exist, so the last output line must be
            // the refusal to press it.
            Assert.Equal("nothing to press named GameCenterButton", play.Do("press GameCenterButton").Output.Trim().Split('\n')[^1]);
        }
        using (Play play = new Play(RuntimePlatform.IPhonePlayer))
        {
            play.Do("wait 7", "press GameCenterButton", "press MoreGamesButton");
            // The line is the one Social.ShowLeaderboardUI prints, and MoreGamesButton must be
            // pressed with no exception in the output.
            Assert.Contains("[GameCenter] leaderboard screen", play.Output);
            Assert.DoesNotContain("Exception", play.Output);
            Assert.DoesNotContain("LeaderboardsButton", Program.Screenshot());
        }
    }

    [Fact]
    public void OrientationTurnsBetweenMenuAndGame()
    {
        using (Play play = new Play())
        {
            play.Do("wait 7");
            Camera camera = GameObject.Find("IntroCamera").GetComponent<Camera>();
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Assert.Equal(100, camera.orthographicSize);
            play.Do("press EasyButton", "wait 0.1");
            // Starting a round turns the screen to Portrait and the intro camera's orthographic
            // size from 100 to 150; going back to the menu turns it to LandscapeLeft again.
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            Assert.Equal(150, camera.orthographicSize);
            play.Do("press PauseButton", "press PauseMainMenuButton", "wait 0.1");
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Assert.Contains("viewport rect: (x:0.10, y:0.52, width:0.80, height:0.40)", Program.Screenshot());
        }
    }
}
