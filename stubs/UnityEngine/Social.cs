// Stand-in for the Unity engine's Social API and UnityEngine.SocialPlatforms (Game Center, a
// sign-in service): a plain local platform. Sign-in always succeeds as a local player; achievement
// progress reported to it is kept in memory and loaded back; the leaderboard screen is printed.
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

        public static ILocalUser localUser { get { return _localUser; } }

        public static void ShowLeaderboardUI() { Console.WriteLine("[GameCenter] leaderboard screen"); }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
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

        /// <summary>Signs the local player out and forgets the progress (a new device).</summary>
        public static void Reset()
        {
            _localUser = new LocalUser();
            _progress.Clear();
        }
    }
}
