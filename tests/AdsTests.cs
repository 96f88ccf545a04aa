/*
 * Drives a running game through `Play`, which takes text commands, and checks how ads follow the
 * saved hide-ads flag. While ads are on, a banner shows, the header sits lower and opening a form
 * shows an interstitial. Removing ads hides the banner at once and raises the header. Rewarded
 * videos pay whether or not ads are shown. A static no-fill switch makes the video fail; it is
 * shared by every game in the process, so it is put back in a finally block.
 */
using AdMob;
using Xunit;

public class AdsTests
{
    [Fact]
    public void WhileAdsAreOnABannerLowersTheHeaderAndEachFormShowsAnInterstitial()
    {
        using var play = new Play(Play.Prefs(""));

        Assert.Contains("log: AdMob: banner shown", play.Screen);
        // The header sits at y 2.670 while the banner is up and at 2.957 once it is gone, as the
        // next tests show.
        Assert.Contains("header y 2.670", play.Screen);
        Assert.Equal(ResizeHeaderComponents.BANNER_TEXT_Y, play.Game.Main.textCoins.transform.position.y);
        Assert.Contains("log: AdMob: interstitial ad shown", play.Do("tap Button_Statistics"));
    }

    [Fact]
    public void RemovingAdsHidesTheBannerAndRaisesTheHeaderAtOnce()
    {
        using var play = new Play(Play.Prefs(""));

        // Called straight on the game's main object rather than through a command, so the screen
        // is read again with `Describe` instead of taken from `play.Screen`.
        play.Game.Main.RemoveInterstitial();

        var screen = play.Game.Describe();
        Assert.Contains("log: AdMob: banner hidden", screen);
        Assert.Contains("header y 2.957", screen);
        Assert.DoesNotContain("interstitial", play.Do("tap Button_Statistics"));
    }

    [Fact]
    public void WithAdsRemovedThereIsNoBannerNorInterstitialButVideosStillPay()
    {
        // A saved flag of 1 starts the game with ads already removed, so no banner is ever shown.
        using var play = new Play(Play.Prefs("\"PREF_HIDE_ADS\":1"));
        Assert.DoesNotContain("banner", play.Screen);
        Assert.Contains("header y 2.957", play.Screen);

        var screen = play.Do("tap Money_GUI", "tap Button_Coins_Free");
        Assert.DoesNotContain("interstitial", screen);
        Assert.Contains("coins 355", screen);
    }

    [Fact]
    public void RewardedVideosPayCoinsDiamondsOrADoubleClickAfterTheyEnd()
    {
        using var play = new Play(Play.Prefs(""));

        // The coins video pays 5: the starting 350 becomes 355.
        var screen = play.Do("tap Money_GUI", "tap Button_Coins_Free");
        Assert.Contains("coins 355", screen);
        // The reward hint only appears after a short wait, hence the 0.2 second step.
        Assert.Contains("hint Hint \"+ 5\" [icon_coins]", play.Do("wait 0.2"));
        Assert.Equal(355, play.Player.StatisticsAllCoinsCount);

        // The diamonds video pays 2: 26 becomes 28.
        Assert.Contains("diamonds 28", play.Do("tap Diamonds_GUI", "tap Button_Diamonds_Free"));

        screen = play.Do("tap Button_Store", "tap Double_Click_FREE_Button");
        Assert.Contains("coins 355", screen);
        Assert.Contains("Double_Click_10s_Button [button_coins_enable] \"7\"", screen);
        Assert.Contains("\"+ 10s\" [icon_x2_click]", play.Do("wait 0.2"));

        screen = play.Do("tap Button_Power_Ups", "tap Use_Double_Click_FREE_Button", "wait 0.2");
        Assert.Contains("Use_Double_Click_10s_Button \"8\"", screen);
    }

    [Fact]
    public void WithNoVideoToGiveTheNoVideoHintShowsAndNothingIsGiven()
    {
        // `NoFill` is static, so it must be reset in the finally block or later games would get no
        // videos either.
        AdMobRewardedVideo.NoFill = true;
        try
        {
            using var play = new Play(Play.Prefs(""));
            play.Do("tap Diamonds_GUI", "tap Button_Diamonds_Free", "wait 0.2");

            Assert.Contains("hint Hint \"NO VIDEO    \" [icon_no_video]", play.Screen);
            Assert.Equal(26, play.Player.Diamonds);
        }
        finally
        {
            AdMobRewardedVideo.NoFill = false;
        }
    }
}
