// Stand-in for Google Play Games (GooglePlayGames) behind Unity's Social API (UnityEngine.Social):
// sign-in succeeds, SignOut signs out; scores, achievement progress and the screens opened are kept
// and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public readonly List<string> screens = new List<string>();
        public bool authenticated { get; private set; }
        public ILocalUser localUser => this;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Sign-in always succeeds here, and the callback runs before Authenticate returns; Google
        /// Play Games signs in asynchronously and can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("[play games] signed in");
            callback(true);
        }

        public void SignOut()
        {
            authenticated = false;
            Console.WriteLine("[play games] signed out");
        }

        /// <summary>
        /// Every report succeeds and replaces the board's stored score, even with a lower one; a
        /// real leaderboard keeps the player's best.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            Console.WriteLine("[play games] score " + score + " to " + board);
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            Console.WriteLine("[play games] achievement " + achievementID + " at " + progress);
            callback(true);
        }

        public void ShowAchievementsUI() { Show("achievements"); }

        public void ShowLeaderboardUI(string board) { Show("leaderboard " + board); }

        void Show(string screen)
        {
            screens.Add(screen);
            Console.WriteLine("[play games] shows " + screen);
        }
    }
}
