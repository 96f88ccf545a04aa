// Stand-in for the Google Play Games sign-in and leaderboard service, which can't be had here: it
// signs a local player in at once, keeps the best score reported to each leaderboard, and "shows"
// a leaderboard by printing its id and scores.
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private const string LOCAL_PLAYER = "local player";

        /// <summary>The local player's best score on each leaderboard.</summary>
        private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public bool IsSignedIn { get; private set; }

        public void SignIn()
        {
            IsSignedIn = true;
            Debug.Log("Google Play Games: signed in as " + LOCAL_PLAYER);
        }

        public void SignOut()
        {
            IsSignedIn = false;
            Debug.Log("Google Play Games: signed out");
        }

        public void ReportScore(long score, string leaderboardId)
        {
            if (!IsSignedIn)
            {
                return;
            }
            if (!bestScores.TryGetValue(leaderboardId, out var best) || score > best)
            {
                bestScores[leaderboardId] = score;
            }
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("Google Play Games: leaderboard " + leaderboardId + ": "
                + (bestScores.TryGetValue(leaderboardId, out var best) ? LOCAL_PLAYER + " " + best : ""));
        }
    }
}
