// Stand-in for the Play Games plug-in (GooglePlayGames): a sign-in service that can't be had here.
// It signs in a local player, keeps the best score reported to each leaderboard id and prints the
// boards when the leaderboard is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        /// <summary>The best score reported to each leaderboard id.</summary>
        public readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        public int shown;
        bool signed_in;

        /// <summary>Makes Play Games the platform that Social goes through.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public string userName => signed_in ? "local player" : "";
        public string id => signed_in ? "local_player" : "";
        public bool underage => false;

        public void Authenticate(Action<bool> callback)
        {
            signed_in = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!signed_in || string.IsNullOrEmpty(board))
            {
                callback(false);
                return;
            }
            boards[board] = boards.TryGetValue(board, out var best) ? Math.Max(best, score) : score;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            shown++;
            foreach (var board in boards) Debug.Log("leaderboard " + board.Key + ": " + userName + " " + board.Value);
        }
    }
}
