using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Google Play Games sign-in and the leaderboards of the statistics and avatar forms.
/// </summary>
public class GameAchievements : MonoBehaviour
{
    /// <summary>
    /// Reports the score and shows its leaderboard; a signed-out player is signed in first.
    /// </summary>
    public void SetScoreAndShowLeaderboard(string leaderboardId, int score)
    {
        if (!PlayGamesPlatform.Instance.IsSignedIn)
        {
            PlayGamesPlatform.Instance.SignIn();
        }

        PlayGamesPlatform.Instance.ReportScore(score, leaderboardId);
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
    }

    public void LoginOrSignOut()
    {
        if (PlayGamesPlatform.Instance.IsSignedIn)
        {
            PlayGamesPlatform.Instance.SignOut();
        }
        else
        {
            PlayGamesPlatform.Instance.SignIn();
        }

        UpdateButtonStatus();
    }

    /// <summary>
    /// The About form's Google Play button shows whether the player is signed in.
    /// </summary>
    public void UpdateButtonStatus()
    {
        TextMesh text = GameObject.Find(MainPrefs.ABOUT_GP_LOGOUT).GetComponent<TextMesh>();

        text.text = PlayGamesPlatform.Instance.IsSignedIn ? "GOOGLE PLAY: SIGNED IN" : "GOOGLE PLAY: SIGNED OUT";
    }
}
