/*
 * Drives the game through a Play harness: each test seeds preferences, sends text commands such as
 * tap or tap2 on a named collider, and checks the rendered screen text and player fields. The xp
 * shown reads as points still needed for the next level, so it falls with each tap.
 */
using Xunit;

public class TapTests
{
    [Fact]
    public void HundredTapsDropACoinAndHatchTheEggIntoTheChicken()
    {
        using var play = new Play(Play.Prefs(""));

        var screen = play.Repeat(99, "tap Avatar_Collider");
        // Starting from 100 needed, 99 single taps leave 1 point to go.
        Assert.Contains("level 0 | xp 1/100 | coins 351", screen);

        screen = play.Do("tap Avatar_Collider");
        // The 100th tap levels up, and coins rise from 351 to 452, the same 101 shown on the
        // level-up form.
        Assert.Contains("level 1 | xp 1100/1.1K | coins 452", screen);
        Assert.Contains("Text_Level_Up_Coins \"+ 101\"", screen);
        Assert.InRange(play.Player.Diamonds, 27, 29);
        Assert.Contains("pet: CHICKEN (size 0.400)", screen);
        Assert.Contains("plays: Egg_Destroy AnimationEggDestroy", screen);
        Assert.Equal(100, play.Player.StatisticsAllClicksCount);

        screen = play.Do("tap Button_Level_Up_Share");
        // The shared text is URL-encoded, with spaces as %20.
        Assert.Contains("val=I%20reached%20level%20(1).", screen);
        Assert.DoesNotContain("form Form_Level_Up", play.Do("tap Button_Level_Up_X"));
    }

    [Fact]
    public void ADiamondDropsOnThe401stTap()
    {
        using var play = new Play(Play.Prefs("\"PREFS_DIAMONDS\":0"));

        play.Repeat(400, "tap Avatar_Collider");
        var before = play.Player.Diamonds;
        play.Do("tap Avatar_Collider");

        // Levelling up on the way gives diamonds too; the 401st tap gives exactly one.
        Assert.Equal(before + 1, play.Player.Diamonds);
        Assert.Contains("sound: diamond_pick_up", play.Screen);
    }

    [Fact]
    public void DoubleClickTimerAndTwoFingersMultiplyATap()
    {
        using var play = new Play(Play.Prefs("\"PREFS_DOUBLE_CLICK\":1"));

        // The double-click preference makes one tap worth 2 points (100 to 98). The running x2
        // timer doubles that to 4 (98 to 94), and a two-finger tap then takes 12 (94 to 82).
        Assert.Contains("xp 98/100", play.Do("tap Avatar_Collider"));

        play.Game.Main.GetX2Timer().StartTimer(10);
        Assert.Contains("xp 94/100", play.Do("tap Avatar_Collider"));

        Assert.Contains("xp 82/100", play.Do("tap2 Avatar_Collider"));
        // The counter reaches 5 from these three commands.
        Assert.Equal(5, play.Player.StatisticsAllClicksCount);
    }

    [Fact]
    public void ScenerySharesTheTapAndPlaysItsOwnAnimation()
    {
        using var play = new Play(Play.Prefs(""));

        var screen = play.Do("tap Tree_Collider");

        Assert.Contains("plays: Tree AnimationTree", screen);
        // A scenery tap earns the same single point as an avatar tap.
        Assert.Contains("xp 99/100", screen);
        Assert.Contains("plays: Env_bench1_prefab Animation_Bench", play.Do("tap Bench_Collider"));
    }

    [Fact]
    public void ThePetGrowsAtTheLevelThresholds()
    {
        using var play = new Play(Play.Prefs("\"PREFIX_AVATAR_LEVEL_CHICKEN\":19,\"PREFIX_AVATAR_XP_CHICKEN\":2"));

        Assert.Contains("pet: CHICKEN (size 1.290)", play.Screen);

        // Level 19 to 20 crosses threshold 19 only.
        play.Repeat(2, "tap Avatar_Collider");
        Assert.Contains("level 20", play.Screen);
        Assert.Contains("pet: CHICKEN (size 1.325)", play.Screen);
        Assert.Contains("Text_Avatar_Size \"+ SIZE\"", play.Screen);
    }
}
