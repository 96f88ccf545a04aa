/*
 * Grows a UI button back up to its starting scale after a click, then runs the action tied to the
 * GameObject's name. InitScene, called from Start, records the starting scale as the maximum and
 * caches the Main and VideoAdShow components, which it finds by object name. Resize sets the
 * working size to mMin. Once other code sets isClicked, Update grows both axes every frame at
 * mScaleSpeed per second and caps them at the maximum. When both axes reach it, Update clears
 * isClicked and calls ButtonAction, which matches the object's name against MainPrefs constants
 * and forwards to forms, the store, purchases, leaderboards, video ads or external URLs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Scripts;
using Object = System.Object;

/// <summary>
/// One component sits on each clickable button, and its GameObject name decides what ButtonAction
/// does, so renaming a button in the scene changes or removes its behaviour.
/// </summary>
public class ClickEffectButtonAction : MonoBehaviour {

    /// <summary>
    /// Working width and height that Update grows and writes into transform.localScale while the
    /// click animation runs.
    /// </summary>
    float mNewX;
    float mNewY;
    /// <summary>
    /// Growth in scale units per second on each axis; for example, going from 0 to a full size of 1
    /// at the default 7 takes about 1/7 s, roughly 0.14 s.
    /// </summary>
    public float mScaleSpeed = 7.0f;
    /// <summary>
    /// Full size captured from the starting scale; it is the cap on growth and the target whose
    /// arrival ends the animation.
    /// </summary>
    float mMaxX;
    float mMaxY;
    /// <summary>
    /// Target of Resize. It is private and never assigned in this class, so it keeps the float
    /// default of 0.
    /// </summary>
    float mMin;

    /// <summary>
    /// Public trigger set by other code; while it is true Update animates, and Update clears it
    /// once the full size is reached.
    /// </summary>
    public bool isClicked = false;

    /// <summary>
    /// Cached in InitScene and used by nearly every branch of ButtonAction, so ButtonAction cannot
    /// run before Start.
    /// </summary>
    Main main;
    VideoAdShow video;

    // Use this for initialization
    void Start()
    {

        // InitScene runs once here, so the scale captured there is the scale the object has on its
        // first frame.
        InitScene();
    }


    // Use this for initialization
    void InitScene()
    {
        // The button must be at its full size when Start runs, because this scale becomes the
        // ceiling the click animation returns to.
        mMaxX = transform.localScale.x;
        mMaxY = transform.localScale.y;
        // The working size starts at full size, so if isClicked is set without a prior Resize, the
        // first frame adds a step, caps it right back, and fires ButtonAction at once.
        mNewX = mMaxX;
        mNewY = mMaxY;

        // GameObject.Find only returns active objects with that exact name; if none is found,
        // GetComponent is called on null and throws, leaving main or video unset.
        main = GameObject.Find(MainPrefs.MAIN_CAMERA).GetComponent<Main>();
        video = GameObject.Find(MainPrefs.ADS).GetComponent<VideoAdShow>();
    }


    // Update is called once per frame
    void Update()
    {
        // Nothing changes while isClicked is false, so a button that was only Resized keeps its
        // old visible scale until the flag is set.
        if (isClicked)
        {
            // The step scales with frame time to keep the animation frame-rate independent: at
            // 0.016 s per frame and speed 7, each axis grows by 0.112 per frame.
            mNewX += Time.deltaTime * mScaleSpeed;
            mNewY += Time.deltaTime * mScaleSpeed;

            // Caps each axis separately, so the last step never overshoots the starting scale.
            if (mNewX > mMaxX)
            {
                mNewX = mMaxX;
            }

            if (mNewY > mMaxY)
            {
                mNewY = mMaxY;
            }

            // Exact float equality works because the caps assign mMaxX and mMaxY exactly. With a
            // full size of 1 by 2, growing from 0, X stops at 1 while Y keeps growing, and the
            // action fires only when Y also reaches 2.
            if (mNewX == mMaxX && mNewY == mMaxY)
            {
                // The flag is cleared before the action runs, so the animation stops on this frame
                // whatever ButtonAction does.
                isClicked = false;
                ButtonAction();
            }

            // Runs after ButtonAction as well, so the final frame writes the exact full size; z is
            // carried over unchanged.
            transform.localScale = new Vector3(mNewX, mNewY, transform.localScale.z);
        }
    }

    /// <summary>
    /// Only sets the working values; the visible scale changes when isClicked is set and Update
    /// starts writing them. With mMin at 0, the button grows from nothing back to full size.
    /// </summary>
    public void Resize()
    {
        // resize the button
        mNewX = mMin;
        mNewY = mMin;
    }

    /// <summary>
    /// Plays the shared menu click sound through Main's sound component; most branches below call
    /// it first.
    /// </summary>
    void PlayClick()
    {
        main.GetSounds().Play(Sounds.MENU_CLICK);
    }


    /// <summary>
    /// Uses a chain of independent if statements, not else-if, so each call tests every name. A
    /// name equal to more than one constant would run each matching branch in order. Branches that
    /// buy with coins or call the purchase for x2 click forever play no click sound here.
    /// </summary>
    void ButtonAction()
    {
        // WEB_FORM_STORY_X
        if(name.Equals(MainPrefs.FORM_STORY_X))
        {
            PlayClick();
            main.HideAllForms();
            // Closing the story form also brings up the egg hint hand.
            main.GetHintHands().ShowHintHandEgg();
        }

        // WEB_FORM_LEVEL_UP_X
        if (name.Equals(MainPrefs.FORM_LEVEL_UP_X))
        {
            PlayClick();
            main.HideAllForms();
        }

        // WEB_BUTTON_BONUS
        if (name.Equals(MainPrefs.BUTTON_BONUS))
        {
            PlayClick();
            main.ShowForm(Main.FORM_BONUS);
        }
        // WEB_FORM_BONUS_X
        if (name.Equals(MainPrefs.FORM_BONUS_X))
        {
            PlayClick();
            main.HideAllForms();
        }

        // WEB_BUTTON_STORE
        if (name.Equals(MainPrefs.BUTTON_STORE))
        {
            PlayClick();
            // The store hint hand is hidden before the store form opens.
            main.GetHintHands().HideHintStore();
            main.ShowForm(Main.FORM_STORE);
        }
        // WEB_FORM_STORE_X
        if (name.Equals(MainPrefs.FORM_STORE_X))
        {
            PlayClick();
            main.HideAllForms();
        }

        // WEB_BUTTON_FRIENDS
        if (name.Equals(MainPrefs.BUTTON_FRIENDS))
        {
            PlayClick();
            main.ShowForm(Main.FORM_FRIENDS);
        }
        // WEB_BUTTON_FRIENDS_X
        if (name.Equals(MainPrefs.BUTTON_FRIENDS_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // WEB_BUTTON_FRIENDS_INVITE
        if (name.Equals(MainPrefs.BUTTON_FRIENDS_INVITE))
        {
            PlayClick();
            // Spaces are already percent-encoded because the text is appended directly to the
            // query string.
            string text = "Check%20this%20awesome%20Grow%20A%20Pet%20game%20on%20the%20App%20Store%20and%20unlock%20all%20eggs%20if%20you%20can%20:)";

            Application.OpenURL("http://m.facebook.com/sharer.php?u=http://share.example/pet_clicker/fb_share_android.php?val=" + text);
        }
        // WEB_BUTTON_FB_SHARE
        if (name.Equals(MainPrefs.BUTTON_FB_SHARE))
        {
            PlayClick();
            // The player's level is placed inside parentheses in the shared text. The text is
            // built with encoded spaces like the invite message and goes to the same share
            // address.
            string text = "I%20reached%20level%20(" + main.player.Level + ").";
            Application.OpenURL("http://m.facebook.com/sharer.php?u=http://share.example/pet_clicker/fb_share_android.php?val=" + text);
        }

        // WEB_FORM_CAPACITY_X
        if(name.Equals(MainPrefs.FORM_CAPACITY_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // WEB_BUTTON_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_CAPACITY))
        {
            PlayClick();
            main.ShowForm(Main.FORM_CAPACITY);
        }


        // WEB_BUTTON_EXIT_X
        if (name.Equals(MainPrefs.BUTTON_EXIT_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // WEB_BUTTON_EXIT_YES
        if (name.Equals(MainPrefs.BUTTON_EXIT_YES))
        {
            PlayClick();
            // Quitting goes through SaveGameProgress on the main camera, which is looked up again
            // here instead of through the cached main.
            GameObject.Find(MainPrefs.MAIN_CAMERA).GetComponent<SaveGameProgress>().PrepareForApplicationQuit();
        }

        // WEB_BUTTON_CAPACITY_COLLECT
        if (name.Equals(MainPrefs.BUTTON_CAPACITY_COLLECT))
        {
            PlayClick();
            main.componentsFormCapacity.CollectClicks();
        }

        // WEB_BUTTON_UPGRADE_BOX
        if (name.Equals(MainPrefs.BUTTON_UPGRADE_BOX))
        {
            PlayClick();
            main.ShowForm(Main.FORM_STORE);
            // Same steps as the capacity tab branch, but it first opens the store form so the
            // capacity tab is shown inside it.
            main.componentsFormStore.ShowTab(ComponentsFormStore.TAB_3_CAPACITY);
            main.componentsFormStore.UpdateTab3Capacity();
        }

        // WEB_TAB_X2_CLICK
        if (name.Equals(MainPrefs.TAB_X2_CLICK))
        {
            PlayClick();
            // Each store tab branch selects the tab first and then refreshes its contents.
            main.componentsFormStore.ShowTab(ComponentsFormStore.TAB_1_X2_CLICK);
            main.componentsFormStore.UpdateTab1X2Click();
        }
        // WEB_TAB_CLICK_PER_MINUTE
        if (name.Equals(MainPrefs.TAB_CLICK_PER_MINUTE))
        {
            PlayClick();
            main.componentsFormStore.ShowTab(ComponentsFormStore.TAB_2_CLICK_PER_MINUTE);
            main.componentsFormStore.UpdateTab2ClickPerMinute();
        }
        // WEB_TAB_CAPACITY
        if (name.Equals(MainPrefs.TAB_CAPACITY))
        {
            PlayClick();
            main.componentsFormStore.ShowTab(ComponentsFormStore.TAB_3_CAPACITY);
            main.componentsFormStore.UpdateTab3Capacity();
        }



        // WEB_LEVEL_GUI
        if(name.Equals(MainPrefs.LEVEL_GUI) || name.Equals(MainPrefs.BUTTON_AVATARS))
        {
            PlayClick();

            // save the avatar level and XP between forms
            PlayerPrefs.SetInt(main.selectAvatar.LevelPrefix, main.player.Level);
            PlayerPrefs.SetInt(main.selectAvatar.XPPrefix, main.player.XP);

            main.SaveTemporaryLevelAndXP();
            main.ShowForm(Main.FORM_CHARACTERS);
        }
        // WEB_BUTTON_CHARACTERS_PRICE
        if(name.Equals(MainPrefs.BUTTON_CHARACTERS_PRICE))
        {
            // This path plays no click sound and leaves all handling to Main.
            main.ClickOverAvatarButtonPrice();
        }
        // WEB_BUTTON_CHARACTERS_LEADERBOARD
        if (name.Equals(MainPrefs.BUTTON_CHARACTERS_LEADERBOARD))
        {
            PlayClick();
            // Show leaderboard
            main.ClickOverAvatarButtonLeaderboard();
        }
        // WEB_FORM_CHARACTERS_X
        if(name.Equals(MainPrefs.FORM_CHARACTERS_X))
        {
            PlayClick();
            // Main is told about the close before the forms are hidden.
            main.UserClickXOnTheAvatarsForm();
            main.HideAllForms();
        }


        // WEB_BUTTON_STATISTICS
        if (name.Equals(MainPrefs.BUTTON_STATISTICS))
        {
            PlayClick();
            main.ShowForm(Main.FORM_STATISTICS);
        }
        // WEB_FORM_STATISTICS_X
        // WEB_FORM_STATISTICS_BUTTON_OK
        if (name.Equals(MainPrefs.FORM_STATISTICS_X) || name.Equals(MainPrefs.FORM_STATISTICS_BUTTON_OK))
        {
            PlayClick();
            main.HideAllForms();
        }

        // WEB_BUTTON_STATISTICS_ALL_CLICKS
        if (name.Equals(MainPrefs.BUTTON_STATISTICS_ALL_CLICKS))
        {
            PlayClick();
            // Submits the running total as the score for the given leaderboard id and shows that
            // board.
            main.GetAchievements().SetScoreAndShowLeaderboard(
                "YOUR_LEADERBOARD_ID_ALL_CLICKS",
                main.player.StatisticsAllClicksCount);
        }
        // WEB_BUTTON_STATISTICS_ALL_LOGIN_TIME
        if (name.Equals(MainPrefs.BUTTON_STATISTICS_ALL_LOGIN_TIME))
        {
            PlayClick();
            // If the value returned is floating point, the int cast drops the fraction toward
            // zero, so 12.9 minutes is submitted as 12.
            int mins = (int)main.componentsFormStatistics.GetCurrentLogInTimeForLeaderboard();
            main.GetAchievements().SetScoreAndShowLeaderboard(
                "YOUR_LEADERBOARD_ID_ALL_LOGIN_TIME",
                mins);
        }
        // WEB_BUTTON_STATISTICS_ALL_COINS
        if (name.Equals(MainPrefs.BUTTON_STATISTICS_ALL_COINS))
        {
            PlayClick();
            main.GetAchievements().SetScoreAndShowLeaderboard(
                "YOUR_LEADERBOARD_ID_ALL_COINS",
                main.player.StatisticsAllCoinsCount);
        }
        // WEB_BUTTON_STATISTICS_ALL_DIAMONDS
        if (name.Equals(MainPrefs.BUTTON_STATISTICS_ALL_DIAMONDS))
        {
            PlayClick();
            main.GetAchievements().SetScoreAndShowLeaderboard(
                "YOUR_LEADERBOARD_ID_ALL_DIAMONDS",
                main.player.StatisticsAllDiamondsCount);
        }


        // WEB_FORM_RATE_X
        // WEB_BUTTON_RATE_CANCEL
        if (name.Equals(MainPrefs.FORM_RATE_X) ||
            name.Equals(MainPrefs.BUTTON_RATE_CANCEL))
        {
            PlayClick();
            main.HideAllForms();
            GameObject.Find(MainPrefs.BUTTON_RATE_STAR).SetActive(false);
        }
        // WEB_BUTTON_RATE
        if (name.Equals(MainPrefs.BUTTON_RATE))
        {
            PlayClick();
            // PlayerPrefs.Save writes the flag to disk before OpenURL moves the user out of the
            // app.
            PlayerPrefs.SetInt(MainPrefs.PREF_RATE_FORM_SHOW, 1);
            PlayerPrefs.Save();

            Application.OpenURL(MainPrefs.URL_RATE);

            main.HideAllForms();
            GameObject.Find(MainPrefs.BUTTON_RATE_STAR).SetActive(false);
        }
        // WEB_BUTTON_RATE_STAR
        if(name.Equals(MainPrefs.BUTTON_RATE_STAR))
        {
            PlayClick();
            // The star button is the way to reopen the rate form.
            main.ShowForm(Main.FORM_RATE);
        }

        // WEB_FORM_CHARACTERS_ABOUT
        if (name.Equals(MainPrefs.FORM_CHARACTERS_ABOUT))
        {
            PlayClick();
            main.ShowForm(Main.FORM_ABOUT);
        }
        // WEB_FORM_ABOUT_X
        if (name.Equals(MainPrefs.FORM_ABOUT_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // ABOUT_GP_LOGOUT
        if(name.Equals(MainPrefs.ABOUT_GP_LOGOUT))
        {
            PlayClick();
            main.GetAchievements().LoginOrSignOut();
        }
        // ABOUT_FB_LOGOUT
        if (name.Equals(MainPrefs.ABOUT_FB_LOGOUT))
        {
            // This button only plays the click sound.
            PlayClick();
        }
        // ABOUT_MORE_GAMES
        if (name.Equals(MainPrefs.ABOUT_MORE_GAMES))
        {
            PlayClick();
            // Each About link opens a URL constant from MainPrefs in the external browser.
            Application.OpenURL(MainPrefs.URL_MORE_GAMES);
        }
        // ABOUT_GOOGLE_PLUS
        if (name.Equals(MainPrefs.ABOUT_GOOGLE_PLUS))
        {
            PlayClick();
            Application.OpenURL(MainPrefs.URL_GOOGLE_PLUS);
        }
        // ABOUT_FACEBOOK
        if (name.Equals(MainPrefs.ABOUT_FACEBOOK))
        {
            PlayClick();
            Application.OpenURL(MainPrefs.URL_FACEBOOK);
        }
        // ABOUT_MY_BABY
        if (name.Equals(MainPrefs.ABOUT_MY_BABY))
        {
            PlayClick();
            Application.OpenURL(MainPrefs.URL_MY_BABY);
        }

        // WEB_BUTTON_RESTORE_PURCHASES
        if (name.Equals(MainPrefs.BUTTON_RESTORE_PURCHASES))
        {
            PlayClick();
            main.HideAllForms();
            // All forms are hidden first so the restore form is the only one showing.
            main.GetGameInAppPurchases().ShowFormRestorePurchases();
        }
        // WEB_BUTTON_RESTORE_PURCHASES_X
        if (name.Equals(MainPrefs.BUTTON_RESTORE_PURCHASES_X))
        {
            PlayClick();
            main.GetGameInAppPurchases().HideFormRestorePurchases();
        }

        // WEB_BUTTON_RESTORE_PURCHASES_OK
        if (name.Equals(MainPrefs.BUTTON_RESTORE_PURCHASES_OK))
        {
            PlayClick();
            // Only a valid address hides the form and starts sending restore data. Otherwise the
            // form stays open and shows the invalid-email text.
            if (EmailValidator.ValidateEmailAddress(main.GetGameInAppPurchases().inputRestorePurchasesEmail.text))
            {
                // hide the form
                main.GetGameInAppPurchases().HideFormRestorePurchases();

                // send purchase order times
                main.GetGameInAppPurchases().StartCoroutineSendRestoreTimesToServer();
            }
            else
            {
                main.GetGameInAppPurchases().textRestorePurchasesInvalidEmail.text = GameInAppPurchases.TEXT_INVALID_EMAIL_ADDRESS;
            }
        }

        // WEB_BUTTON_SAVE_PURCHASES_OK
        if (name.Equals(MainPrefs.BUTTON_SAVE_PURCHASES_OK))
        {
            PlayClick();
            // Same validation pattern as restore: the purchase goes ahead only after the entered
            // address passes, and otherwise the error text is shown.
            if (EmailValidator.ValidateEmailAddress(main.GetGameInAppPurchases().inputSavePurchasesEmail.text))
            {
                // hide the form
                main.GetGameInAppPurchases().HideFormSavePurchases();

                // proceed with purchase
                main.GetGameInAppPurchases().UserEnterEmailAndMakePurchase();
            }
            else
            {
                main.GetGameInAppPurchases().textSavePurchasesInvalidEmail.text = GameInAppPurchases.TEXT_INVALID_EMAIL_ADDRESS;
            }
        }
        // WEB_BUTTON_SAVE_PURCHASES_X
        if (name.Equals(MainPrefs.BUTTON_SAVE_PURCHASES_X))
        {
            PlayClick();
            main.GetGameInAppPurchases().HideFormSavePurchases();
        }

        // Gold coins
        // --
        // WEB_MONEY_GUI
        if(name.Equals(MainPrefs.MONEY_GUI))
        {
            PlayClick();
            main.ShowForm(Main.FORM_COINS);
        }
        // WEB_FORM_COINS_X
        if (name.Equals(MainPrefs.FORM_COINS_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // WEB_BUY_COINS_FREE
        if (name.Equals(MainPrefs.BUY_COINS_FREE))
        {
            PlayClick();
            // ShowVideo returning true means an ad is being shown, and the ad is tagged with the
            // coin reward type. False shows the no-video hint.
            if (video.ShowVideo())
            {
                main.GetVideoAd().Type = VideoAdShow.VIDEO_WIN_COINS;
            }
            else
            {
                main.ShowHint(HintFadeOut.TYPE_NO_VIDEO);
            }
        }
        // WEB_BUY_COINS_1_99
        if (name.Equals(MainPrefs.BUY_COINS_1_99))
        {
            PlayClick();
            // Each coin button maps to one purchase item id; the purchase flow itself lives in
            // GameInAppPurchases.
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_300_COINS);
        }
        // WEB_BUY_DOUBLE_COINS_3_99
        if(name.Equals(MainPrefs.BUY_DOUBLE_COINS_3_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_X2_COINS);
        }
        // WEB_BUY_COINS_4_99
        if (name.Equals(MainPrefs.BUY_COINS_4_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_1200_COINS);
        }
        // WEB_BUY_COINS_19_99
        if (name.Equals(MainPrefs.BUY_COINS_19_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_5000_COINS);
        }
        // WEB_BUY_COINS_79_99
        if (name.Equals(MainPrefs.BUY_COINS_79_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_20000_COINS);
        }

        // Diamonds
        // --
        // WEB_DIAMONDS_GUI
        if (name.Equals(MainPrefs.DIAMONDS_GUI))
        {
            PlayClick();
            main.ShowForm(Main.FORM_DIAMONDS);
        }
        // WEB_FORM_DIAMONDS_X
        if(name.Equals(MainPrefs.FORM_DIAMONDS_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // WEB_BUY_DIAMONDS_FREE
        if (name.Equals(MainPrefs.BUY_DIAMONDS_FREE))
        {
            PlayClick();
            // Same video flow as free coins, but tagged with the diamond reward type.
            if (video.ShowVideo())
            {
                main.GetVideoAd().Type = VideoAdShow.VIDEO_WIN_DIAMONDS;
            }
            else
            {
                main.ShowHint(HintFadeOut.TYPE_NO_VIDEO);
            }
        }
        // WEB_BUY_DIAMONDS_1_99
        if(name.Equals(MainPrefs.BUY_DIAMONDS_1_99))
        {
            PlayClick();
            // Diamond buttons pair with diamond item ids in the same way the coin buttons do.
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_60_DIAMONDS);
        }
        // WEB_BUY_DOUBLE_DIAMONDS_3_99
        if(name.Equals(MainPrefs.BUY_DOUBLE_DIAMONDS_3_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_X2_DIAMONDS);
        }
        // WEB_BUY_DIAMONDS_4_99
        if (name.Equals(MainPrefs.BUY_DIAMONDS_4_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_100_DIAMONDS);
        }
        // WEB_BUY_DIAMONDS_19_99
        if (name.Equals(MainPrefs.BUY_DIAMONDS_19_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_500_DIAMONDS);
        }
        // WEB_BUY_DIAMONDS_79_99
        if (name.Equals(MainPrefs.BUY_DIAMONDS_79_99))
        {
            PlayClick();
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_2000_DIAMONDS);
        }

        // WEB_BUTTON_DOUBLE_CLICK_10_SECONDS
        if (name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_10_SECONDS))
        {
            // Power-up buys pass a price constant to the store's x2-click tab handler, and this
            // path plays no click sound.
            main.componentsFormStore.Tab1X2ClickBuy(ComponentsFormStore.COINS_DOUBLE_CLICK_10_SECONDS);
        }
        // WEB_BUTTON_DOUBLE_CLICK_30_SECONDS
        if (name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_30_SECONDS))
        {
            main.componentsFormStore.Tab1X2ClickBuy(ComponentsFormStore.COINS_DOUBLE_CLICK_30_SECONDS);
        }
        // WEB_BUTTON_DOUBLE_CLICK_1_MINUTE
        if (name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_1_MINUTE))
        {
            // The one-minute buy also dismisses its hint hand before buying.
            main.GetHintHands().HideHintBuyPowerUps1Min();
            main.componentsFormStore.Tab1X2ClickBuy(ComponentsFormStore.COINS_DOUBLE_CLICK_1_MINUTE);
        }
        // WEB_BUTTON_DOUBLE_CLICK_1_HOUR
        if (name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_1_HOUR))
        {
            main.componentsFormStore.Tab1X2ClickBuy(ComponentsFormStore.COINS_DOUBLE_CLICK_1_HOUR);
        }
        // WEB_BUTTON_DOUBLE_CLICK_12_HOURS
        if (name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_12_HOURS))
        {
            main.componentsFormStore.Tab1X2ClickBuy(ComponentsFormStore.COINS_DOUBLE_CLICK_12_HOURS);
        }
        // WEB_BUTTON_DOUBLE_CLICK_FREE
        if (name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_FREE) || name.Equals(MainPrefs.USE_BUTTON_DOUBLE_CLICK_FREE))
        {
            // The store button and the power-up form's free button share this flow, and each
            // outcome plays the click sound.
            if (video.ShowVideo())
            {
                PlayClick();
                main.GetVideoAd().Type = VideoAdShow.VIDEO_WIN_X2_10_SECONDS;
            }
            else
            {
                PlayClick();
                main.ShowHint(HintFadeOut.TYPE_NO_VIDEO);
            }
        }
        // WEB_BUTTON_DOUBLE_CLICK_FOREVER
        if(name.Equals(MainPrefs.BUTTON_DOUBLE_CLICK_FOREVER))
        {
            // The permanent x2 click is an in-app purchase, not a coin purchase.
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_X2_CLICK_FOREVER);
        }


        // WEB_BUTTON_CLICK_PER_MINUTE_2_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_2_CLICKS))
        {
            // Each clicks-per-minute button passes its own price constant to the same store
            // handler.
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_2_CLICKS);
        }
        // WEB_BUTTON_CLICK_PER_MINUTE_3_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_3_CLICKS))
        {
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_3_CLICKS);
        }
        // WEB_BUTTON_CLICK_PER_MINUTE_4_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_4_CLICKS))
        {
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_4_CLICKS);
        }
        // WEB_BUTTON_CLICK_PER_MINUTE_5_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_5_CLICKS))
        {
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_5_CLICKS);
        }
        // WEB_BUTTON_CLICK_PER_MINUTE_6_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_6_CLICKS))
        {
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_6_CLICKS);
        }
        // WEB_BUTTON_CLICK_PER_MINUTE_7_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_7_CLICKS))
        {
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_7_CLICKS);
        }
        // WEB_BUTTON_CLICK_PER_MINUTE_8_CLICKS
        if (name.Equals(MainPrefs.BUTTON_CLICK_PER_MINUTE_8_CLICKS))
        {
            main.componentsFormStore.Tab2ClicksPerMinute(ComponentsFormStore.PRICE_CLICK_PER_MINUTE_8_CLICKS);
        }


        // WEB_BUTTON_500_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_500_CAPACITY))
        {
            // Capacity upgrades up to 2500 go through the store with a price constant.
            main.componentsFormStore.Tab3BoxCapacityClick(ComponentsFormStore.PRICE_CAPACITY_500_CLICKS);
        }
        // WEB_BUTTON_900_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_900_CAPACITY))
        {
            main.componentsFormStore.Tab3BoxCapacityClick(ComponentsFormStore.PRICE_CAPACITY_900_CLICKS);
        }
        // WEB_BUTTON_1100_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_1100_CAPACITY))
        {
            main.componentsFormStore.Tab3BoxCapacityClick(ComponentsFormStore.PRICE_CAPACITY_1100_CLICKS);
        }
        // WEB_BUTTON_1400_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_1400_CAPACITY))
        {
            main.componentsFormStore.Tab3BoxCapacityClick(ComponentsFormStore.PRICE_CAPACITY_1400_CLICKS);
        }
        // WEB_BUTTON_2000_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_2000_CAPACITY))
        {
            main.componentsFormStore.Tab3BoxCapacityClick(ComponentsFormStore.PRICE_CAPACITY_2000_CLICKS);
        }
        // WEB_BUTTON_2500_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_2500_CAPACITY))
        {
            main.componentsFormStore.Tab3BoxCapacityClick(ComponentsFormStore.PRICE_CAPACITY_2500_CLICKS);
        }
        // WEB_BUTTON_3000_CAPACITY
        if (name.Equals(MainPrefs.BUTTON_3000_CAPACITY))
        {
            // The 3000 capacity goes through an in-app purchase instead.
            main.GetGameInAppPurchases().Purchase(GameInAppPurchases.ITEM_3000_BOX_CLICKS);
        }


        // WEB_BUTTON_POWER_UPS
        if (name.Equals(MainPrefs.BUTTON_POWER_UPS))
        {
            PlayClick();
            // Opening the power-ups form also dismisses its hint hand.
            main.ShowForm(Main.FORM_POWERUPS);
            main.GetHintHands().HideHintPowerUps();
        }
        // WEB_BUTTON_STORY
        if (name.Equals(MainPrefs.BUTTON_STORY))
        {
            PlayClick();
            main.ShowForm(Main.FORM_STORY);
        }
        // WEB_FORM_POWER_UPS_X
        if (name.Equals(MainPrefs.FORM_POWER_UPS_X))
        {
            PlayClick();
            main.HideAllForms();
        }
        // WEB_USE_BUTTON_DOUBLE_CLICK_10_SECONDS
        if (name.Equals(MainPrefs.USE_BUTTON_DOUBLE_CLICK_10_SECONDS))
        {
            // Using a power-up plays its own use sound instead of the menu click, then passes the
            // matching id to the power-up component.
            main.GetSounds().Play(Sounds.X2_CLICK_USE);
            main.componentsFormPowerUp.Use(ComponentsPowerUp.USE_DOUBLE_CLICK_10_SECONDS);
        }
        // WEB_USE_BUTTON_DOUBLE_CLICK_30_SECONDS
        if (name.Equals(MainPrefs.USE_BUTTON_DOUBLE_CLICK_30_SECONDS))
        {
            main.GetSounds().Play(Sounds.X2_CLICK_USE);
            main.componentsFormPowerUp.Use(ComponentsPowerUp.USE_DOUBLE_CLICK_30_SECONDS);
        }
        // WEB_USE_BUTTON_DOUBLE_CLICK_1_MINUTE
        if (name.Equals(MainPrefs.USE_BUTTON_DOUBLE_CLICK_1_MINUTE))
        {
            main.GetSounds().Play(Sounds.X2_CLICK_USE);
            // The one-minute use also hides its hint hand before the power-up is applied.
            main.GetHintHands().HideHintPowerUps1Min();
            main.componentsFormPowerUp.Use(ComponentsPowerUp.USE_DOUBLE_CLICK_1_MINUTE);
        }
        // WEB_USE_BUTTON_DOUBLE_CLICK_1_HOUR
        if (name.Equals(MainPrefs.USE_BUTTON_DOUBLE_CLICK_1_HOUR))
        {
            main.GetSounds().Play(Sounds.X2_CLICK_USE);
            main.componentsFormPowerUp.Use(ComponentsPowerUp.USE_DOUBLE_CLICK_1_HOUR);
        }
        // WEB_USE_BUTTON_DOUBLE_CLICK_12_HOURS
        if (name.Equals(MainPrefs.USE_BUTTON_DOUBLE_CLICK_12_HOURS))
        {
            main.GetSounds().Play(Sounds.X2_CLICK_USE);
            main.componentsFormPowerUp.Use(ComponentsPowerUp.USE_DOUBLE_CLICK_12_HOURS);
        }
    }
}
