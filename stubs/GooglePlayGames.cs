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

        private readonly Dictionary<string, Dictionary<string, long>> leaderboards = new Dictionary<string, Dictionary<string, long>>();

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
            if (!leaderboards.TryGetValue(leaderboardId, out var scores))
            {
                leaderboards[leaderboardId] = scores = new Dictionary<string, long>();
            }
            if (!scores.TryGetValue(LOCAL_PLAYER, out var best) || score > best)
            {
                scores[LOCAL_PLAYER] = score;
            }
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            var lines = new List<string>();
            if (leaderboards.TryGetValue(leaderboardId, out var scores))
            {
                foreach (var entry in scores)
                {
                    lines.Add(entry.Key + " " + entry.Value);
                }
            }
            Debug.Log("Google Play Games: leaderboard " + leaderboardId + ": " + string.Join(", ", lines));
        }
    }
}
