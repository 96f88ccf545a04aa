/*
 * Checks the statistics form, whose buttons show the running totals and open the matching
 * leaderboard. It also checks the About form's Google Play button, which toggles sign-in. Opening
 * a leaderboard while signed out signs the player in first.
 */
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void StatisticsShowTheTotalsAndTheirButtonsShowTheLeaderboards()
    {
        using var play = new Play(Play.Prefs(""));
        play.Repeat(10, "tap Avatar_Collider");

        var screen = play.Do("tap Button_Statistics");
        // The totals count the 10 taps, the starting 350 coins and the starting 26 diamonds.
        Assert.Contains("Button_All_Clicks \"All Clicks: 10\", Button_LogInTime \"Login Time: 0m\", Button_All_Coins \"All Coins: 350\", "
            + "Button_All_Diamonds \"All Diamonds: 26\", Button_All_FB_Friends \"FB Friends: 0\"", screen);

        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID_ALL_CLICKS: local player 10", play.Do("tap Button_All_Clicks"));
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID_ALL_DIAMONDS: local player 26", play.Do("tap Button_All_Diamonds"));
        Assert.DoesNotContain("Form_Statistics", play.Do("tap Button_Statistics_OK"));
    }

    [Fact]
    public void TheAboutButtonSignsInAndOutAndASignedOutPlayerIsSignedInForALeaderboard()
    {
        using var play = new Play(Play.Prefs(""));
        play.Do("tap Button_Avatars", "tap Form_Characters_About");
        // Sign-in state can carry over from an earlier game in the same process, so the test first
        // brings it to signed out.
        if (play.Screen.Contains("SIGNED IN"))
        {
            play.Do("tap Button_GP_Logout");
        }
        Assert.Contains("Button_GP_Logout \"GOOGLE PLAY: SIGNED OUT\"", play.Screen);

        Assert.Contains("Button_GP_Logout \"GOOGLE PLAY: SIGNED IN\"", play.Do("tap Button_GP_Logout"));
        Assert.Contains("Button_GP_Logout \"GOOGLE PLAY: SIGNED OUT\"", play.Do("tap Button_GP_Logout"));

        var screen = play.Do("tap Button_About_X", "tap Button_Avatars", "tap Form_Characters_Leaderboard");
        // The player was left signed out, so opening the leaderboard signs in before the board is
        // shown.
        Assert.Contains("signed in as local player", screen);
        Assert.Contains("leaderboard LEADERBOARD_ID_CHICKEN: local player 0", screen);
    }
}
