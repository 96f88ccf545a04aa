/*
 * Checks the menus and what they save. The story shows only on a first start, and tutorial hints
 * lead on step by step and stay gone once acted on. Back closes the open form or asks to leave.
 * Exiting, pausing and rating each persist their state across a `Restart`, which starts a new game
 * on the same prefs file. `new Play()` with no prefs is a first start, while `Play.Prefs("")`
 * marks the story as already seen.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheStoryShowsOnTheFirstStartOnlyAndItsXBringsTheEggHint()
    {
        using var play = new Play();

        var screen = play.Do("tap Form_Story_X");
        Assert.DoesNotContain("Form_Story", screen);
        Assert.Contains("hint Hint_Hand_Egg", screen);

        Assert.DoesNotContain("Form_Story", play.Restart().Screen);
    }

    [Fact]
    public void TutorialHintsLeadFromTheEggToThePowerUpsAndStayAwayOnceActedOn()
    {
        using var play = new Play();
        // Back closes the story so the egg can be tapped.
        play.Do("back");

        Assert.Contains("hint Hint_Hand_Store", play.Do("tap Avatar_Collider"));
        var screen = play.Do("tap Button_Store");
        Assert.DoesNotContain("Hint_Hand_Store", screen);
        Assert.Contains("hint Hint_Hand_Buy_Power_Ups_1_Min", screen);

        screen = play.Do("tap Double_Click_1m_Button");
        Assert.DoesNotContain("Hint_Hand_Buy_Power_Ups_1_Min", screen);
        Assert.Contains("hint Hint_Hand_Power_Ups", screen);

        screen = play.Do("tap Button_Shop_X", "tap Button_Power_Ups");
        // The trailing newline picks out the power-ups hint alone, since `Hint_Hand_Power_Ups` is
        // also the start of the next hint's name.
        Assert.DoesNotContain("Hint_Hand_Power_Ups\n", screen);
        Assert.Contains("hint Hint_Hand_Use_Power_Ups_1_Min", screen);
        Assert.DoesNotContain("hint Hint_Hand", play.Do("tap Use_Double_Click_1m_Button"));

        play.Restart();
        // After the restart, the hints that were acted on do not come back.
        Assert.DoesNotContain("hint Hint_Hand", play.Do("tap Button_Store", "tap Button_Shop_X", "tap Button_Power_Ups"));
    }

    [Fact]
    public void BackClosesAFormOrAsksToLeaveAndExitYesSavesAndQuits()
    {
        using var play = new Play();

        // The first back closes the story; a second one, with no form open, asks to leave.
        Assert.DoesNotContain("form ", play.Do("back"));
        Assert.Contains("form Form_Exit", play.Do("back"));
        Assert.DoesNotContain("form ", play.Do("tap Button_Exit_X"));

        play.Repeat(30, "tap Avatar_Collider");
        // The 10s double click costs 35 coins: 350 becomes 315, and its count goes from 6 to 7.
        // The two backs close the store and open the exit form.
        play.Do("tap Button_Store", "tap Double_Click_10s_Button", "back", "back");
        var screen = play.Do("tap Button_Exit_Yes");
        Assert.Contains("the game has quit", screen);
        Assert.True(play.Game.Ended);

        screen = play.Restart().Screen;
        Assert.DoesNotContain("Form_Story", screen);
        // The 30 taps took the XP from 100 to 70, and with the coins and the count below this
        // shows that exiting saved them.
        Assert.Contains("xp 70/100 | coins 315 | diamonds 26", screen);
        Assert.Equal(7, play.Player.DoubleClick10s);
        Assert.Equal(30, play.Player.StatisticsAllClicksCount);
    }

    [Fact]
    public void GoingToTheBackgroundSavesProgress()
    {
        using var play = new Play(Play.Prefs(""));
        play.Repeat(5, "tap Avatar_Collider");
        play.Do("tap Diamonds_GUI", "tap Button_Diamonds_Free", "pause");

        // The 5 taps give XP 95, and the free diamonds video gives 26 + 2 = 28. Both survive the
        // restart because pause saved them.
        Assert.Contains("xp 95/100 | coins 350 | diamonds 28", play.Restart().Screen);
    }

    [Fact]
    public void RatingHidesTheStarForGoodWhileCancelHidesItForThisRunOnly()
    {
        using var play = new Play(Play.Prefs(""));

        // Cancel hides the rating star for this run only, so the restart brings it back.
        var screen = play.Do("tap Button_Rate_Star", "tap Button_Rate_Cancel");
        Assert.DoesNotContain("Button_Rate_Star", screen);
        Assert.Contains("Button_Rate_Star", play.Restart().Screen);

        // Rating opens the store page and hides the star for good, across restarts too.
        screen = play.Do("tap Button_Rate_Star", "tap Button_Rate");
        Assert.Contains("open url: market://details?id=com.belreno.growapet", screen);
        Assert.DoesNotContain("Button_Rate_Star", screen);
        Assert.DoesNotContain("Button_Rate_Star", play.Restart().Screen);
    }

    [Fact]
    public void AboutLinksOpenTheirAddressesAndAboutPutsBackThePetInUse()
    {
        using var play = new Play(Play.Prefs(""));
        // About is opened while OWL is only being browsed, and the chicken in use is put back.
        play.Do("tap Button_Avatars", "select OWL", "tap Form_Characters_About");
        Assert.Equal(ScrollerItemSelected.SELECT_CHICKEN, play.Game.Main.selectAvatar.LastSelectedAvatar);

        Assert.Contains("open url: " + MainPrefs.URL_MORE_GAMES, play.Do("tap Button_More_Games"));
        Assert.Contains("open url: " + MainPrefs.URL_FACEBOOK, play.Do("tap Button_Facebook"));
        Assert.Contains("open url: " + MainPrefs.URL_GOOGLE_PLUS, play.Do("tap Button_Google_Plus"));
        Assert.Contains("open url: " + MainPrefs.URL_MY_BABY, play.Do("tap Button_My_Baby"));
        // The Facebook logout button opens no address.
        Assert.DoesNotContain("open url", play.Do("tap Button_FB_Logout"));
        Assert.DoesNotContain("Form_About", play.Do("tap Button_About_X"));
    }

    [Fact]
    public void FriendsInviteOpensTheShareAddress()
    {
        using var play = new Play(Play.Prefs(""));

        var screen = play.Do("tap Button_Friends", "tap Button_Friends_Invite");

        Assert.Contains("open url: http://m.facebook.com/sharer.php?u=http://share.example/pet_clicker/fb_share_android.php?val=Check%20this", screen);
        Assert.DoesNotContain("Form_Friends", play.Do("tap Button_Friends_X"));
    }
}
