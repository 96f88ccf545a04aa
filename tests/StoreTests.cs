/*
 * Checks the store and the timed power-ups. Double clicks, clicks-per-minute tiers and box sizes
 * are bought with coins or real money, with buttons shown enabled, disabled or owned. The box
 * fills while the game is closed, from a saved time of last collection, and collecting turns its
 * clicks into XP. A daily bonus is granted on start from the saved last bonus day and date. Saved
 * times are written with `Play.Ago` and `Play.DaysAgo` in the format the game reads.
 */
using System;
using Xunit;

public class StoreTests
{
    [Fact]
    public void TimedDoubleClicksAreBoughtWithCoinsAndRefusedWithout()
    {
        using var play = new Play();
        play.Do("back", "tap Button_Store");
        // The 1h double click starts with a count of 0 and costs more than the 350 coins, so it
        // shows as disabled.
        Assert.Contains("Double_Click_1h_Button [button_coins_disable] \"0\"", play.Screen);

        var screen = play.Do("tap Double_Click_10s_Button");
        Assert.Contains("coins 315", screen);
        Assert.Contains("Double_Click_10s_Button [button_coins_enable] \"7\"", screen);

        // With 315 coins the 12h double click is refused, but the click sound still plays.
        screen = play.Do("tap Double_Click_12h_Button");
        Assert.Contains("coins 315", screen);
        Assert.Contains("Double_Click_12h_Button [button_coins_disable] \"0\"", screen);
        Assert.Contains("sound: menu_click", screen);
    }

    [Fact]
    public void ClicksPerMinuteTiersAreBoughtOnceInOrder()
    {
        using var play = new Play(Play.Prefs("\"PREFS_COINS\":1000"));
        play.Do("tap Button_Store", "tap Tab_Click_Per_Minute");
        // Only the next tier is offered; 3 clicks a minute appears after 2 is owned.
        Assert.DoesNotContain("Button_1_Min_3_Clicks", play.Screen);

        var screen = play.Do("tap Button_1_Min_2_Clicks");
        // The tier costs 200: 1000 becomes 800. The next tier is enabled because 800 covers it.
        Assert.Contains("coins 800", screen);
        Assert.Contains("Button_1_Min_2_Clicks [button_owned], Button_1_Min_3_Clicks [button_coins_enable]", screen);
        Assert.Equal(2, play.Player.ClickPerMinute);

        // An owned tier is not charged again.
        Assert.Contains("coins 800", play.Do("tap Button_1_Min_2_Clicks"));
    }

    [Fact]
    public void BoxCapacityTiersAreBoughtWithCoinsAndTheLargestIsAPurchase()
    {
        using var play = new Play(Play.Prefs("\"PREFS_COINS\":1200"));
        play.Do("tap Button_Store", "tap Tab_Capacity");

        // The 500-click box costs 500: 1200 becomes 700, too little for the 900-click box.
        var screen = play.Do("tap Button_Box_500_Clicks");
        Assert.Contains("coins 700", screen);
        Assert.Contains("Button_Box_500_Clicks [button_owned], Button_Box_900_Clicks [button_coins_disable]", screen);
        Assert.Equal(500, play.Player.BoxCapacity);

        // The largest box is a money purchase, which fails unpaid and leaves the capacity at 500.
        screen = play.Do("tap Button_Box_3000_Clicks");
        Assert.Contains("purchase failed", screen);
        Assert.Equal(500, play.Player.BoxCapacity);
    }

    [Fact]
    public void UsingATimedDoubleClickRunsItsTimer()
    {
        using var play = new Play(Play.Prefs(""));

        var screen = play.Do("tap Button_Power_Ups", "tap Use_Double_Click_10s_Button");
        Assert.DoesNotContain("form Form_Power_Ups", screen);
        // Using one takes the 10s count from 6 to 5 and closes the form.
        Assert.Equal(5, play.Player.DoubleClick10s);

        // After 1.1 seconds the 10-second timer shows 9 seconds left.
        Assert.Contains("x2 timer 00:00:09", play.Do("wait 1.1"));
        Assert.Contains("xp 98/100", play.Do("tap Avatar_Collider"));
        play.Do("wait 15");
        // After 15 more seconds the timer has run out, so a tap takes 1 XP again: 98 becomes 97.
        Assert.Contains("xp 97/100", play.Do("tap Avatar_Collider"));

        screen = play.Do("tap Button_Power_Ups", "tap Use_Double_Click_1h_Button");
        Assert.Contains("Not enough 1 h x2 Clicks", screen);
        Assert.Contains("form Form_Power_Ups", screen);
    }

    [Fact]
    public void ARunningTimerIsSavedOnPauseAndGoesOnAfterARestart()
    {
        using var play = new Play(Play.Prefs(""));
        play.Do("tap Button_Power_Ups", "tap Use_Double_Click_1m_Button", "wait 5", "pause");

        play.Restart();

        Assert.True(play.Game.Main.GetX2Timer().IsX2TimerStarted());
        // The 1-minute timer had 55 seconds left at the pause. The range allows for the real time
        // that passes between pause and restart.
        Assert.InRange(play.Game.Main.GetX2Timer().GetSeconds(), 50, 57);
        Assert.Equal(0, play.Player.DoubleClick1m);
    }

    [Fact]
    public void TheBoxFillsWhileAwayAndCollectingTurnsItIntoXP()
    {
        // 30.5 minutes at the default one click a minute fills the box with 30 clicks.
        var lastCollection = "\"PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX\":\"" + Play.Ago(TimeSpan.FromMinutes(30.5)) + "\"";
        using var play = new Play(Play.Prefs("\"PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX_FIRST_TIME\":1", lastCollection));
        Assert.Contains("Text_Clicks_Collect \"+ 30 CLICKS\"", play.Screen);

        var screen = play.Do("tap Button_Collect");
        // Collecting 30 clicks takes XP from 100 to 70 and empties the box.
        Assert.Contains("xp 70/100", screen);
        Assert.Contains("\"+ 0 CLICKS\"", play.Do("tap Button_Capacity"));

        // The update button opens the store on the capacity tab.
        Assert.Contains("Tab_Capacity [tab_selected]", play.Do("tap Button_Update_Box"));
    }

    [Fact]
    public void TheBoxIsCappedAtItsSizeAndAFullBarLevelsUp()
    {
        var lastCollection = "\"PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX\":\"" + Play.Ago(TimeSpan.FromHours(5)) + "\"";
        // 5 hours at 3 clicks a minute would be 900 clicks, but the box holds 100.
        using var play = new Play(Play.Prefs("\"PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX_FIRST_TIME\":1,\"PREFS_CLICK_PER_MINUTE\":3", lastCollection));
        Assert.Contains("\"+ 100 CLICKS\"", play.Screen);

        var screen = play.Do("tap Button_Collect");

        // 100 collected clicks empty the whole XP bar, so the pet reaches level 1 and the level-up
        // form opens.
        Assert.Contains("level 1 | xp 1101/1.1K", screen);
        Assert.Contains("form Form_Level_Up", screen);
    }

    [Fact]
    public void ADailyBonusIsGrantedOnceADayInARow()
    {
        var yesterday = "\"PREFS_LAST_BONUS_DAY_DATE_TIME\":\"" + Play.DaysAgo(1) + "\"";
        // Day 4 was granted yesterday, so starting the game grants day 5: 350 coins become 850 and
        // 26 diamonds become 28.
        using var play = new Play(Play.Prefs("\"PREFS_LAST_BONUS_DAY\":4,\"PREFS_FIRST_BONUS_DAY\":1", yesterday));

        Assert.Contains("coins 850 | diamonds 28", play.Screen);
        Assert.Contains("Checkbox_4 [checkbox], Rays_5 [rays]", play.Do("tap Button_Bonus"));

        // Pausing does not grant the day again.
        Assert.Contains("coins 850 | diamonds 28", play.Do("pause"));
        Assert.Equal(5, play.Game.Main.GetComponent<ComponentsFormBonus>().GetTotalRewardedDays());
    }

    [Fact]
    public void AMissedDayStartsTheRunOverAndDaySixteenEndsIt()
    {
        var longAgo = "\"PREFS_LAST_BONUS_DAY_DATE_TIME\":\"" + Play.DaysAgo(3) + "\"";
        // The last bonus was 3 days ago, so the run of days starts over at day 1.
        using (var play = new Play(Play.Prefs("\"PREFS_LAST_BONUS_DAY\":7,\"PREFS_FIRST_BONUS_DAY\":1", longAgo)))
        {
            Assert.Equal(1, play.Game.Main.GetComponent<ComponentsFormBonus>().GetTotalRewardedDays());
        }

        var yesterday = "\"PREFS_LAST_BONUS_DAY_DATE_TIME\":\"" + Play.DaysAgo(1) + "\"";
        // After day 16 the run also starts over at 1. The diamonds stay at 26, before and after a
        // pause.
        using (var play = new Play(Play.Prefs("\"PREFS_LAST_BONUS_DAY\":16,\"PREFS_FIRST_BONUS_DAY\":1", yesterday)))
        {
            Assert.Equal(1, play.Game.Main.GetComponent<ComponentsFormBonus>().GetTotalRewardedDays());
            Assert.Contains("diamonds 26", play.Screen);
            Assert.Contains("diamonds 26", play.Do("pause"));
        }
    }
}
