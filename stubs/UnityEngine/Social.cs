// Stand-in for the sign-in service behind Unity's Social API: the local player signs in at once,
// and scores and achievement progress are kept in memory while signed in; the Show calls print
// what is kept.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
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
                Console.WriteLine("signed in");
                callback(true);
            }
        }

        static LocalUser user = new LocalUser();
        static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>(StringComparer.Ordinal);
        static readonly SortedDictionary<string, double> progress = new SortedDictionary<string, double>(StringComparer.Ordinal);

        public static ILocalUser localUser => user;

        /// <summary>
        /// Signed out, nothing kept: a fresh install.
        /// </summary>
        public static void Reset()
        {
            user = new LocalUser();
            scores.Clear();
            progress.Clear();
        }

        /// <summary>
        /// Keeps the best score per leaderboard.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!scores.TryGetValue(board, out long best) || score > best))
            {
                scores[board] = score;
            }
            callback(user.authenticated);
        }

        public static void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            if (user.authenticated)
            {
                progress[achievementID] = value;
            }
            callback(user.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboard: " + string.Join(", ", scores));
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("achievements: " + string.Join(", ", progress));
        }
    }
}
