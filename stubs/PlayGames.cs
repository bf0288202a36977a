// Stand-in for sign-in and scores: Unity's Social API (UnityEngine.Social, SocialPlatforms) and the
// Google Play Games plug-in (GooglePlayGames). No service is reached: Authenticate signs the local
// player in, scores and achievement progress are kept per id, and the Show*UI calls print them.
using System;
using System.Collections.Generic;
using System.Linq;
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
                callback(true);
            }
        }

        static readonly LocalUser user = new LocalUser();
        /// <summary>Scores kept per leaderboard id.</summary>
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        /// <summary>Achievement progress kept per achievement id.</summary>
        public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.progress[achievementID] = progress;
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value)));
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
        }

        internal static void SignOut() { user.authenticated = false; }

        internal static void Reset()
        {
            SignOut();
            scores.Clear();
            progress.Clear();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Console.WriteLine("Play Games platform activated");
            return Instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            UnityEngine.Social.scores.TryGetValue(leaderboardId, out long score);
            Console.WriteLine("Leaderboard " + leaderboardId + ": " + score);
        }

        public void SignOut() { UnityEngine.Social.SignOut(); }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>Present because GPGSScript imports this namespace; saved games are not used.</summary>
    public interface ISavedGameClient { }
}
