/*
 * Checks the pet picker, where each pet has a price in coins, diamonds or real money. A pet the
 * player cannot afford is refused and the form stays open, and closing the form with X or back
 * puts back the pet in use. Each bought pet keeps its own XP and level through switches and
 * restarts.
 */
using Xunit;

public class AvatarTests
{
    [Fact]
    public void BrowsingShowsPricesRefusesWhatIsTooDearAndXOrBackRestoresThePet()
    {
        using var play = new Play(Play.Prefs(""));

        var screen = play.Do("tap Level_GUI");
        Assert.Contains("Button_Avatar_Price [button_selected] \"SELECTED\"", screen);
        Assert.Contains("Text_Avatar_Name \"CHICKEN\", Text_Avatar_Level \"LEVEL: EGG\"", screen);

        // BEAR NINJA costs 6000 coins, so with the starting 350 its price button is disabled and
        // the tap below leaves the balance and the form as they were.
        Assert.Contains("Button_Avatar_Price [button_coins_disable] \"  6000\"", play.Do("select BEAR NINJA"));
        screen = play.Do("tap Button_Avatar_Price");
        Assert.Contains("coins 350", screen);
        Assert.Contains("form Form_Characters", screen);

        Assert.Contains("Button_Avatar_Price [button_diamonds_disable] \"  1500\"", play.Do("select OWL"));
        Assert.Contains("form Form_Characters", play.Do("tap Button_Avatar_Price"));
        // A pet priced in money goes through the purchase flow, which fails when nothing has been
        // paid.
        Assert.Contains("\"4.99 USD\"", play.Do("select SKUNK"));
        Assert.Contains("purchase failed", play.Do("tap Button_Avatar_Price"));

        play.Do("tap Form_Characters_X");
        // Closing with X undoes the browsing selection, so the last selected pet is the chicken
        // again.
        Assert.Equal(ScrollerItemSelected.SELECT_CHICKEN, play.Game.Main.selectAvatar.LastSelectedAvatar);
        Assert.Contains("\"SELECTED\", Form_Characters_Leaderboard", play.Do("tap Button_Avatars"));
        Assert.Contains("Text_Avatar_Name \"CHICKEN\"", play.Screen);

        play.Do("select OWL", "back");
        Assert.Contains("pet: egg (CHICKEN)", play.Do("tap Avatar_Collider"));
    }

    [Fact]
    public void EachBoughtPetKeepsItsOwnProgressAcrossSwitchesAndRestarts()
    {
        using var play = new Play(Play.Prefs("\"PREFS_COINS\":20000,\"PREFS_DIAMONDS\":400"));

        var screen = play.Do("tap Level_GUI", "select BEAR NINJA", "tap Button_Avatar_Price");
        // 20000 less the 6000 price leaves 14000, and buying closes the form and hatches the new
        // pet as an egg.
        Assert.Contains("coins 14000", screen);
        Assert.DoesNotContain("form Form_Characters", screen);
        Assert.Contains("pet: egg (BEAR NINJA)", screen);
        play.Repeat(3, "tap Avatar_Collider");

        screen = play.Do("tap Level_GUI", "select TURTLE", "tap Button_Avatar_Price");
        // TURTLE is paid in diamonds: 400 becomes 101, while coins stay 14000. Its XP bar starts
        // full at 100.
        Assert.Contains("xp 100/100 | coins 14000 | diamonds 101", screen);
        Assert.Contains("pet: egg (TURTLE)", screen);
        play.Do("tap Avatar_Collider");

        Assert.Contains("\"SELECT\"", play.Do("tap Button_Avatars", "select BEAR NINJA"));
        // BEAR NINJA comes back with the 3 taps it got earlier, so its XP is 97.
        Assert.Contains("xp 97/100", play.Do("tap Button_Avatar_Price"));
        Assert.Contains("\"SELECT\"", play.Do("tap Button_Avatars", "select TURTLE"));
        // TURTLE had one tap, so its XP is 99. Pausing saves this, and the restart below shows it.
        Assert.Contains("xp 99/100", play.Do("tap Button_Avatar_Price", "pause"));

        play.Restart();
        Assert.Contains("xp 99/100 | coins 14000 | diamonds 101", play.Screen);
        Assert.Contains("pet: egg (TURTLE)", play.Screen);
    }

    [Fact]
    public void AHatchedPetComesBackAsThePetWithItsLevel()
    {
        // A bought pet with a saved level of 3 is shown as the grown pet instead of an egg.
        using var play = new Play(Play.Prefs("\"PREF_BEAR_NINJA_BOUGHT\":1,\"PREFIX_AVATAR_LEVEL_BEAR NINJA\":3"));

        var screen = play.Do("tap Button_Avatars", "select BEAR NINJA");
        Assert.Contains("Text_Avatar_Level \"LEVEL: 3\"", screen);

        screen = play.Do("tap Button_Avatar_Price");
        Assert.Contains("level 3 | xp 1400/1.3K", screen);
        Assert.Contains("pet: BEAR NINJA (size 0.535)", screen);
    }
}
