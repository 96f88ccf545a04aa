/*
 * Checks how a new game starts: level 0, full XP, 350 coins, 26 diamonds, the story form and an
 * egg. Also checks that tapping something not on screen is reported and changes nothing.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void NewGameShowsTheStoryTheStartingBalanceAndTheEgg()
    {
        using var play = new Play();

        Assert.Contains("level 0 | xp 100/100 | coins 350 | diamonds 26", play.Screen);
        Assert.Contains("form Form_Story: Form_Story_X", play.Screen);
        Assert.Contains("pet: egg (CHICKEN)", play.Screen);
    }

    [Fact]
    public void TapOnSomethingNotOnScreenChangesNothing()
    {
        using var play = new Play();

        var screen = play.Do("tap Button_Rate");

        // The host puts its message first, then the unchanged screen.
        Assert.StartsWith("Button_Rate is not on screen", screen);
        Assert.Contains("form Form_Story", screen);
        Assert.Equal(350, play.Player.Coins);
    }
}
