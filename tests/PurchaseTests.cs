/*
 * Checks in-app purchases and their save and restore by email. `IAPCross.Instance.PayForTest`
 * marks a product as paid before its button is tapped; without it the purchase fails. After a paid
 * purchase, a player with no kept email is asked for one and the record is stored under it. A
 * later game can restore from that address, with a limit on how many times. Each test makes a new
 * address so records from other runs cannot match.
 */
using System;
using Assets.Scripts;
using IAPC.Android.Core;
using Xunit;

public class PurchaseTests
{
    /// <summary>
    /// A GUID makes every address unique, so a restore only finds records this test saved.
    /// </summary>
    private static string NewEmail()
    {
        return "player." + Guid.NewGuid().ToString("N") + "@example.com";
    }

    /// <summary>
    /// Opens the restore form from the coins form, types the address and confirms, returning the
    /// screen after the confirm.
    /// </summary>
    private static string Restore(Play play, string email)
    {
        play.Do("tap Money_GUI", "tap Button_Restore_Purchases", "type Input_Restore_Purchases_Email " + email);
        return play.Do("tap Button_Restore_Purchases_OK");
    }

    [Fact]
    public void AnUnpaidPurchaseFailsAndGrantsNothing()
    {
        using var play = new Play(Play.Prefs(""));

        var screen = play.Do("tap Money_GUI", "tap Button_Coins_1_99");

        Assert.Contains("log: purchase failed", screen);
        Assert.Contains("coins 350", screen);
        Assert.DoesNotContain("Loading_Purchases", screen);
        Assert.DoesNotContain("Form_Save_Purchases", screen);
    }

    [Fact]
    public void EmailAddressesAreValidated()
    {
        Assert.True(EmailValidator.ValidateEmailAddress("first.last@mail.example.org"));
        Assert.False(EmailValidator.ValidateEmailAddress(""));
        // Refused: the domain has no dot.
        Assert.False(EmailValidator.ValidateEmailAddress("player@example"));
        // Refused: two @ signs.
        Assert.False(EmailValidator.ValidateEmailAddress("a@b@example.com"));
    }

    [Fact]
    public void APaidPackIsSavedByEmailAndRestoredInANewGameAtMostFiveTimes()
    {
        var email = NewEmail();
        using (var play = new Play(Play.Prefs("")))
        {
            IAPCross.Instance.PayForTest("com.belreno.growapet.buy.300coins");
            var screen = play.Do("tap Money_GUI", "tap Button_Coins_1_99");
            // The paid pack raises 350 coins to 660. A paid purchase also removes ads, so the
            // header is in its raised position.
            Assert.Contains("coins 660", screen);
            Assert.Contains("form Form_Save_Purchases", screen);
            Assert.Contains("header y 2.957", screen);

            screen = play.Do("type Input_Save_Purchases_Email not-an-address", "tap Button_Save_Purchases_OK");
            Assert.Contains("Text_Save_Purchases_Error \"* INVALID EMAIL ADDRESS\"", screen);

            screen = play.Do("type Input_Save_Purchases_Email " + email, "tap Button_Save_Purchases_OK");
            Assert.DoesNotContain("Form_Save_Purchases", screen);
            Assert.Contains("log: 1 record added", screen);
        }

        // Each pass is a fresh game on new prefs, restoring from the same address.
        for (int restore = 1; restore <= 5; restore++)
        {
            using var play = new Play(Play.Prefs(""));
            var screen = Restore(play, email);
            // The first restore only has the coins pack. The 60-diamond pack saved during pass 1
            // adds 70 diamonds, 26 to 96, in passes 2 to 5.
            Assert.Contains("coins 660 | diamonds " + (restore == 1 ? 26 : 96), screen);
            Assert.Contains("header y 2.957", screen);
            // Once a restore has worked, the coins form no longer offers the restore button.
            Assert.DoesNotContain("Button_Restore_Purchases", play.Do("tap Money_GUI"));
            if (restore == 1)
            {
                // A purchase after a restore is saved with the restored address.
                IAPCross.Instance.PayForTest("com.belreno.growapet.buy.60diamonds");
                Assert.Contains("log: 1 record added", play.Do("tap Diamonds_GUI", "tap Button_Diamonds_1_99"));
            }
        }

        using (var play = new Play(Play.Prefs("")))
        {
            var screen = Restore(play, email);
            Assert.Contains("coins 350", screen);
            // The sixth restore is refused and grants nothing, so coins stay at the starting 350.
            Assert.Contains("\"*YOU COULD NOT RESTORE MORE \\nTHAN 5 TIMES YOUR PURCHASES.\"", screen);
        }
    }

    [Fact]
    public void RestoringChecksTheAddressAndRefusesAnUnknownOne()
    {
        using var play = new Play(Play.Prefs(""));

        // `player@` fails validation before any lookup.
        var screen = Restore(play, "player@");
        Assert.Contains("Text_Restore_Purchases_Error \"* INVALID EMAIL ADDRESS\"", screen);

        play.Do("type Input_Restore_Purchases_Email " + NewEmail());
        screen = play.Do("tap Button_Restore_Purchases_OK");
        // A valid but unknown address is looked up and not found.
        Assert.Contains("\"*WE COULD NOT FIND YOUR\\nEMAIL ADDRESS. TRY AGAIN.\"", screen);
        Assert.DoesNotContain("form Form_Restore_Purchases", play.Do("tap Button_Restore_Purchases_X"));
    }

    [Fact]
    public void PaidItemsAndPetsAreGrantedSentWithTheKeptEmailAndRestored()
    {
        var email = NewEmail();
        // The email is already kept in the string prefs, so purchases are sent under it without
        // asking.
        using (var play = new Play(Play.Prefs("", "\"PREFS_USER_EMAIL\":\"" + email + "\"")))
        {
            IAPCross.Instance.PayForTest("com.belreno.growapet.buy.x2click");
            IAPCross.Instance.PayForTest("com.belreno.growapet.buy.rhino");

            var screen = play.Do("tap Button_Store", "tap Double_Click_FOREVER_Button");
            Assert.True(play.Player.IsDoubleClick);
            Assert.DoesNotContain("Form_Save_Purchases", screen);
            // The forever double click is on, so one tap takes 2 XP.
            Assert.Contains("xp 98/100", play.Do("tap Avatar_Collider"));

            screen = play.Do("tap Button_Avatars", "select RHINO", "tap Button_Avatar_Price");
            Assert.Contains("pet: egg (RHINO)", screen);
            // A pet bought with money sets its own owned flag.
            Assert.Equal(1, play.Game.Main.componentsFormAvatar.prefRhino);
        }

        using (var play = new Play(Play.Prefs("")))
        {
            IAPCross.Instance.PayForTest("com.belreno.growapet.buy.60diamonds");
            // This game keeps no email, so the save form opens. Closing it with X still keeps the
            // 70 diamonds: 26 becomes 96.
            Assert.Contains("form Form_Save_Purchases", play.Do("tap Diamonds_GUI", "tap Button_Diamonds_1_99"));
            var screen = play.Do("tap Button_Save_Purchases_X");
            Assert.DoesNotContain("Form_Save_Purchases", screen);
            Assert.Contains("diamonds 96", screen);

            // Restoring from the first game's address brings back the double click and the rhino,
            // which now offers SELECT instead of a price.
            Restore(play, email);
            Assert.True(play.Player.IsDoubleClick);
            Assert.Contains("\"SELECT\"", play.Do("tap Button_Avatars", "select RHINO"));
        }
    }
}
