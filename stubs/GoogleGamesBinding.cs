// Stand-in for the Google Play Games binding: sign-in, score and achievement submission and the
// leaderboard and achievement screens. There is no service here, so a local player signs in at
// once and every call prints what would be sent or shown.
using System;

public static class GoogleGamesBinding
{
    private static bool _signedIn;

    public static void DoSignIn()
    {
        if (_signedIn)
        {
            return;
        }
        _signedIn = true;
        Console.WriteLine("[GooglePlay] signed in");
    }

    public static bool GetIsSignedIn()
    {
        return _signedIn;
    }

    /// <summary>
    /// Returns to signed out, so a console start or a test begins from a fresh device.
    /// </summary>
    public static void SignOut()
    {
        _signedIn = false;
    }

    public static void DoSubmitScoreImmediate(string leaderboardId, long score)
    {
        Console.WriteLine("[GooglePlay] submit score " + leaderboardId + " " + score);
    }

    public static void DoUnlockAchievementImmediate(string achievementId)
    {
        Console.WriteLine("[GooglePlay] unlock achievement " + achievementId);
    }

    public static void DoShowAllLeaderboards()
    {
        Console.WriteLine("[GooglePlay] show all leaderboards");
    }

    public static void DoShowAllAchievements()
    {
        Console.WriteLine("[GooglePlay] show all achievements");
    }
}
