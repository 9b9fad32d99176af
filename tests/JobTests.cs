using UnityEngine;
using Xunit;

/// <summary>One short test a job of the game, driven from the start as a player would.</summary>
public class JobTests
{
    [Fact]
    public void StartShowsIntroScreenToNewPlayerAndMainMenuToReturningOne()
    {
        string prefs;
        using (Play play = new Play())
        {
            play.Do("wait 7");
            Assert.Contains("[Movie] Combined-Intro.mp4 (Hidden)", play.Output);
            Assert.Contains("[Flurry] start session ANDROID_APP_KEY", play.Output);
            Assert.Contains("[GooglePlay] signed in", play.Output);
            Assert.Equal(Game.GameState.MainMenu, play.Game.State);
            string screen = Program.Screenshot();
            Assert.Contains("IntroPlayButton", screen);
            Assert.DoesNotContain("EasyButton", screen);
            play.Do("press IntroPlayButton", "wait 1");
            Assert.Equal(Game.GameState.Ingame, play.Game.State);
            prefs = PlayerPrefs.path;
        }
        using (Play play = new Play(prefs: prefs))
        {
            play.Do("wait 7");
            string screen = Program.Screenshot();
            Assert.Contains("[Movie] Combined-Intro.mp4 (CancelOnInput)", play.Output);
            Assert.Contains("EasyButton", screen);
            Assert.DoesNotContain("IntroPlayButton", screen);
        }
    }
}
