// Stand-in for the Unity engine's Social API and UnityEngine.SocialPlatforms (Game Center, a
// sign-in service): a plain local platform. Sign-in always succeeds as a local player; achievement
// progress reported to it is kept in memory and loaded back; the best score of each leaderboard is
// kept; what it is sent and the leaderboard screen are printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.WriteLine("[GameCenter] signed in");
                callback(true);
            }
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }

        static LocalUser _localUser = new LocalUser();
        static readonly Dictionary<string, double> _progress = new Dictionary<string, double>();
        static readonly SortedDictionary<string, long> _scores = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get { return _localUser; } }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[GameCenter] leaderboard screen");
            foreach (KeyValuePair<string, long> pair in _scores)
            {
                Console.WriteLine("[GameCenter]   " + pair.Key + ": " + pair.Value);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("[GameCenter] report score " + board + " " + score);
            long best;
            if (!_scores.TryGetValue(board, out best) || score > best)
            {
                _scores[board] = score;
            }
            callback(_localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("[GameCenter] report progress " + achievementID + " " + progress);
            _progress[achievementID] = progress;
            callback(_localUser.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            List<IAchievement> loaded = new List<IAchievement>();
            foreach (KeyValuePair<string, double> pair in _progress)
            {
                loaded.Add(new Achievement { id = pair.Key, percentCompleted = pair.Value });
            }
            callback(loaded.ToArray());
        }

        /// <summary>Signs the local player out and forgets the progress and scores (a new player).</summary>
        public static void Reset()
        {
            _localUser = new LocalUser();
            _progress.Clear();
            _scores.Clear();
        }
    }
}
