/*
 * Runs the main clicker scene. Each counted tap on the avatar, the egg or a scenery object lowers
 * the XP left in the current level, every 51st tap also pays coins and every 401st pays diamonds.
 * Awake caches scene components, then loads the selected avatar's level and XP, the balances, the
 * power-up stock and the statistics from PlayerPrefs into the shared Player. The forms array works
 * as a modal UI: ShowForm first hides every form, so the close side effects in HideAllForms run
 * before the next form is set up. Browsing avatars rewrites SelectAvatar's index and key prefixes,
 * so SaveTemporaryLevelAndXP and UserClickXOnTheAvatarsForm snapshot and restore them around the
 * avatars form.
 */
using System;
using UnityEngine;

public class Main : MonoBehaviour
{
    // Defines
    private const int FIRST_TIME_COINS = 350;
    private const int FIRST_TIME_DIAMONDS = 25;

    /// <summary>
    /// Uniform scale an avatar has before any level growth. UpdateAvatarSize resets to this value
    /// on every call and then adds scaleXYZ at a few thresholds and scaleXYZStep at the rest, so
    /// the size depends only on the current level and not on earlier calls.
    /// </summary>
    private const float defaultScaleXYZ = 0.4f;
    private const float scaleXYZ        = 0.1f;
    private const float scaleXYZStep    = 0.035f;

    /// <summary>
    /// Tap counts that must be exceeded before a reward is paid. The counter goes back to zero when
    /// a reward is paid, so from zero the 51st counted tap pays a coin and the 401st pays a
    /// diamond, and the cycle repeats.
    /// </summary>
    private const int MAX_COINS_COUNT    = 50;
    private const int MAX_DIAMONDS_COUNT = 400;

    // Components
    private Animator animator;

    /// <summary>
    /// XP popups that IncreseXP spawns at the tap point. It picks one per tap to match the XP
    /// gained: 1, 2 or 4.
    /// </summary>
    public GameObject prefabXP;
    public GameObject prefab2XP;
    public GameObject prefab4XP;
    public GameObject prefabCoin;
    public GameObject prefabDiamond;
    public GameObject prefabDiamondAnim;

    public Player player;
    public SelectAvatar selectAvatar;
    public TMPro.TextMeshPro textXP;
    public TextMesh texLevel;
    public TMPro.TextMeshPro textCoins;
    public TMPro.TextMeshPro textDiamonds;
    /// <summary>
    /// Avatar models, indexed by the same avatar index that SelectAvatar.LastSelectedAvatar holds.
    /// ShowAvatar turns on at most one of them.
    /// </summary>
    public GameObject[] gameObjCharacters;
    public GameObject egg;
    public GameObject eggDestroy;
    /// <summary>
    /// Modal forms, indexed by the FORM_ constants below. The inspector order must match those
    /// constants, or ShowForm opens the wrong form.
    /// </summary>
    public GameObject[] forms;

    /// <summary>
    /// Indices into forms. ShowForm uses them to pick each form's setup and HideAllForms uses them
    /// to pick its close side effects.
    /// </summary>
    public static readonly int FORM_CHARACTERS  = 0;
    public static readonly int FORM_LEVELUP     = 1;
    public static readonly int FORM_STATISTICS  = 2;
    public static readonly int FORM_POWERUPS    = 3;
    public static readonly int FORM_BONUS       = 4;
    public static readonly int FORM_STORE       = 5;
    public static readonly int FORM_CAPACITY    = 6;
    public static readonly int FORM_FRIENDS     = 7;
    public static readonly int FORM_EXIT        = 8;
    public static readonly int FORM_ABOUT       = 9;
    public static readonly int FORM_RATE        = 10;
    public static readonly int FORM_COINS       = 11;
    public static readonly int FORM_DIAMONDS    = 12;
    public static readonly int FORM_STORY       = 13;

    /// <summary>
    /// Value ShowAvatar treats as "turn every avatar off and turn none on". It is used while the
    /// egg is shown.
    /// </summary>
    public readonly int HIDE_ALL_AVATARS        = -1;

    /// <summary>
    /// Scenery animations. Awake sets them to double speed, and TouchScreenClick plays one when its
    /// collider is tapped.
    /// </summary>
    private Animation animationHouse;
    private Animation animationTree;
    private Animation animationBarrelBig;
    private Animation animationBarrelSmall;
    private Animation animationBench;

    /// <summary>
    /// Snapshot of SelectAvatar's level and XP key prefixes. SaveTemporaryLevelAndXP fills it and
    /// UserClickXOnTheAvatarsForm writes it back. It stays empty until the first save.
    /// </summary>
    private string tempLevel = string.Empty;
    private string tempXP    = string.Empty;

    public GameObject hint;

    /// <summary>
    /// True from the moment ShowForm opens the avatars form until HideAllForms closes it.
    /// </summary>
    public bool isFormAvatarsOpened;

    /// <summary>
    /// One shop entry per avatar in the avatars form. SelectShopItem leaves exactly one of them
    /// active, and the first argument of CurrentAvatar is an index into this array.
    /// </summary>
    public GameObject[] shopItems;

    public GameObject formCoins;
    public GameObject formDiamonds;

    public Animator eggClickAnimation;

    public TMPro.TextMeshPro shopTextName;
    public TMPro.TextMeshPro shopTextLevel;

    private Light light;

    public ComponentsFormStatistics componentsFormStatistics;
    private ComponentsFormBonus componentsFormBonus;
    public ComponentsFormStore componentsFormStore;
    public ComponentsPowerUp componentsFormPowerUp;
    public ComponentsFormLevel componentsFormLevel;
    public ComponentsFormCapacity componentsFormCapacity;
    public ComponentsFormAvatar componentsFormAvatar;

    private PowerUpTimer x2Timer;
    private FBFriends fbFriends;
    private AdMobInterstitialAd interstitial;
    private VideoAdShow videoAd;
    private GameAchievements achievements;
    private GameInAppPurchases inAppPurchases;
    private iOSLocalNotification iOSNotifications;
    private Sounds sounds;
    private SoundsAsync soundsAsync;
    private HintHands hintHands;

    /// <summary>
    /// Avatar index saved with tempLevel and tempXP. It is 0 until SaveTemporaryLevelAndXP first
    /// runs.
    /// </summary>
    private int tempAvatarIndex;

    /// <summary>
    /// Tap counters for coin and diamond rewards. They are not persisted, so they start from zero
    /// each time this component loads.
    /// </summary>
    private int coinsClickCount    = 0;
    private int diamondsClickCount = 0;

    private void Awake()
    {
        // Components on this object come from GetComponent. Shared scene objects are looked up by
        // name with GameObject.Find, which returns only active objects, so each named object must
        // be active at load or the GetComponent call that follows throws NullReferenceException.
        player                  = GetComponent<Player>();
        selectAvatar            = GetComponent<SelectAvatar>();
        light                   = GameObject.Find(MainPrefs.DIRECTIONAL_LIGHT).GetComponent<Light>();
        sounds                  = GameObject.Find(MainPrefs.SOUNDS).GetComponent<Sounds>();
        soundsAsync             = GameObject.Find(MainPrefs.SOUNDS_ASYNC).GetComponent<SoundsAsync>();
        componentsFormStatistics = GetComponent<ComponentsFormStatistics>();
        componentsFormBonus     = GetComponent<ComponentsFormBonus>();
        componentsFormStore     = GetComponent<ComponentsFormStore>();
        componentsFormPowerUp   = GetComponent<ComponentsPowerUp>();
        componentsFormLevel     = GetComponent<ComponentsFormLevel>();
        componentsFormCapacity  = GetComponent<ComponentsFormCapacity>();
        componentsFormAvatar    = GetComponent<ComponentsFormAvatar>();
        // interstitial, videoAd and iOSNotifications all come from the one ADS object.
        interstitial            = GameObject.Find(MainPrefs.ADS).GetComponent<AdMobInterstitialAd>();
        videoAd                 = GameObject.Find(MainPrefs.ADS).GetComponent<VideoAdShow>();
        achievements            = GameObject.Find(MainPrefs.LEADERBOARD).GetComponent<GameAchievements>();
        inAppPurchases          = GameObject.Find(MainPrefs.PURCHASES).GetComponent<GameInAppPurchases>();
        iOSNotifications        = GameObject.Find(MainPrefs.ADS).GetComponent<iOSLocalNotification>();
        animationHouse          = GameObject.Find(MainPrefs.HOUSE_OBJECT).GetComponent<Animation>();
        animationTree           = GameObject.Find(MainPrefs.TREE_OBJECT).GetComponent<Animation>();
        animationBarrelBig      = GameObject.Find(MainPrefs.BARREL_BIG_OBJECT).GetComponent<Animation>();
        animationBarrelSmall    = GameObject.Find(MainPrefs.BARREL_SMALL_OBJECT).GetComponent<Animation>();
        animationBench          = GameObject.Find(MainPrefs.BENCH_OBJECT).GetComponent<Animation>();

        // The Animation indexer looks up the state by clip name. A speed of 2 makes every later
        // Play of these clips run at double speed.
        animationHouse[MainPrefs.HOUSE_ANIMATION].speed               = 2f;
        animationTree[MainPrefs.TREE_ANIMATION].speed                 = 2f;
        animationBarrelBig[MainPrefs.BARREL_BIG_ANIMATION].speed      = 2f;
        animationBarrelSmall[MainPrefs.BARREL_SMALL_ANIMATION].speed  = 2f;
        animationBench[MainPrefs.BENCH_ANIMATION].speed               = 2f;

        hintHands               = GetComponent<HintHands>();
        fbFriends               = GetComponent<FBFriends>();
        x2Timer                 = GameObject.Find(MainPrefs.BUTTON_POWER_UPS).GetComponent<PowerUpTimer>();

        // Runs near the end of Awake because it uses player, selectAvatar and the text and
        // character fields that are assigned above or in the inspector.
        InitializePlayerValues();

        // Runs after the player values are loaded. It only touches the rate button.
        ShowRateStar();
    }

    void ShowRateStar()
    {
        // A nonzero saved value hides the rate-star button for this session. The default of 0
        // leaves it visible. The button must be active for GameObject.Find to reach it.
        int ratePrefs = PlayerPrefs.GetInt(MainPrefs.PREF_RATE_FORM_SHOW, 0);
        if (ratePrefs != 0)
        {
            GameObject.Find(MainPrefs.BUTTON_RATE_STAR).SetActive(false);
        }
    }

    public void RemoveInterstitial()
    {
        // Stores PREF_HIDE_ADS as 1 in PlayerPrefs and, in the same call, sets Show to 1 on the
        // ShowAds component of the ADS object.
        PlayerPrefs.SetInt(MainPrefs.PREF_HIDE_ADS, 1);

        GameObject.Find(MainPrefs.ADS).GetComponent<ShowAds>().Show = 1;
    }

    public Player GetPlayer()
    {
        // Returns the reference cached in Awake. It is null if read before Awake has run; the
        // other accessors below behave the same way.
        return player;
    }

    public VideoAdShow GetVideoAd()
    {
        return videoAd;
    }

    public FBFriends GetFBFriends()
    {
        return fbFriends;
    }

    public ComponentsFormStore GetComponentsStore()
    {
        return componentsFormStore;
    }

    public GameAchievements GetAchievements()
    {
        return achievements;
    }

    public GameInAppPurchases GetGameInAppPurchases()
    {
        return inAppPurchases;
    }

    public Sounds GetSounds()
    {
        return sounds;
    }

    public SoundsAsync GetSoundsAsync()
    {
        return soundsAsync;
    }

    public PowerUpTimer GetX2Timer()
    {
        return x2Timer;
    }

    public HintHands GetHintHands()
    {
        return hintHands;
    }

    public void ShowHint(int type)
    {
        // The hint object is activated first, so its HintFadeOut is live when it is reset, given
        // the type and started, in that order.
        hint.SetActive(true);
        hint.GetComponent<HintFadeOut>().ResetEffect();
        hint.GetComponent<HintFadeOut>().UpdateGUI(type);
        hint.GetComponent<HintFadeOut>().StartEffect();
    }

    public void ShowForm(int form)
    {
        // Hiding first keeps at most one form open. It also makes the previous form's close
        // effects, such as restoring shadows or hiding a hand hint, happen before this form's
        // setup.
        HideAllForms();
        forms[form].SetActive(true);
        // The "AnimationForm" clip is sped to 1.5 each time a form opens. Every form needs an
        // Animation with that clip, or the indexer yields null and setting speed throws.
        forms[form].GetComponent<Animation>()["AnimationForm"].speed = 1.5f;

        if (form == FORM_LEVELUP)
        {
            // Level-up form: plays its sound and refreshes its texts from the already incremented
            // player.Level.
            GetSoundsAsync().Play(SoundsAsync.LEVEL_UP);
            componentsFormLevel.UpdateFormComponents();
        }
        else
        if (form == FORM_POWERUPS)
        {
            // Power-ups form: refreshes its counts and may show the one-minute power-up hand hint
            // over the form.
            componentsFormPowerUp.UpdateFormText();

            hintHands.ShowHintPowerUps1Min(forms[form]);
        }
        else
        if (form == FORM_BONUS)
        {
            componentsFormBonus.UpdateRewardsGUI();
        }
        else
        if (form == FORM_CAPACITY)
        {
            componentsFormCapacity.UpdateFormText();
        }
        else
        if (form == FORM_ABOUT)
        {
            // Opening About restores the avatar snapshot exactly as the X on the avatars form
            // does, then refreshes the achievement buttons.
            UserClickXOnTheAvatarsForm();
            GetAchievements().UpdateButtonStatus();
        }
        else
        if (form == FORM_CHARACTERS)
        {
            // Shadows stay off only while the avatar browser is open. HideAllForms sets them back
            // to Hard when this form is closed.
            isFormAvatarsOpened = true;

            light.shadows = LightShadows.None;

            // Points the browser at the avatar that is currently in play, with its button shown as
            // selected.
            ShowCurrentAvatarInForm();
        }
        else
        if (form == FORM_STATISTICS)
        {
            // The statistics labels are built from Player's lifetime counters. The friends line
            // always shows 0.
            componentsFormStatistics.SetAllClicksCount("All Clicks: " + player.StatisticsAllClicksCount);
            componentsFormStatistics.UpdateLogInTimeGUI();
            componentsFormStatistics.SetAllCoinsCount("All Coins: " + player.StatisticsAllCoinsCount);
            componentsFormStatistics.SetAllDiamondsCount("All Diamonds: " + player.StatisticsAllDiamondsCount);
            componentsFormStatistics.SetAllFriendsCount("FB Friends: " + 0);
        }
        else
        if (form == FORM_STORE)
        {
            // The store always opens on the x2-click tab, refreshed, with its buy hint.
            componentsFormStore.ShowTab(ComponentsFormStore.TAB_1_X2_CLICK);
            componentsFormStore.UpdateTab1X2Click();

            hintHands.ShowHintBuyPowerUps1Min(forms[form]);
        }
        else
        if (form == FORM_COINS || form == FORM_DIAMONDS)
        {
            // Both currency packs forms hide the restore-purchases button.
            inAppPurchases.HideRestorePurchasesButton();
        }

        // Called at the end of every ShowForm, whichever form opened, including level-up and exit.
        interstitial.ShowInterstitial();
    }

    public void HideAllForms()
    {
        // This is an else-if chain, so only the first open form in this order gets its close
        // effect. That is enough because ShowForm keeps a single form open. Closing the story form
        // shows the egg hand hint.
        if (forms[FORM_CHARACTERS].activeSelf)
        {
            isFormAvatarsOpened = false;

            light.shadows = LightShadows.Hard;
        }
        else
        if (forms[FORM_POWERUPS].activeSelf)
        {
            hintHands.HideHint(HintHands.HINT_USE_POWER_UPS_1_MIN);
        }
        else
        if (forms[FORM_STORE].activeSelf)
        {
            hintHands.HideHint(HintHands.HINT_BUY_POWER_UPS_1_MIN);
        }
        else
        if (forms[FORM_STORY].activeSelf)
        {
            GetHintHands().ShowHintHandEgg();
        }

        // After the side effects, every form is turned off whatever its state.
        for (int i = 0; i < forms.Length; i++)
        {
            forms[i].SetActive(false);
        }
    }

    private void InitializePlayerValues()
    {
        // Initialize last selected avatar
        int lastSelectedIndex = PlayerPrefs.GetInt(MainPrefs.PREFS_LAST_SELECTED_AVATAR_INDEX, ScrollerItemSelected.SELECT_CHICKEN);
        // Level and XP load first because UpdateAvatarOrEgg chooses between egg and avatar from
        // the player.Level set here. When no index is saved, the default is SELECT_CHICKEN.
        UpdateAvatarLevelAndXP(lastSelectedIndex);
        UpdateAvatarOrEgg(lastSelectedIndex);

        // Initialize the number of coins and diamonds
        player.Coins    = PlayerPrefs.GetInt(MainPrefs.PREFS_COINS,    FIRST_TIME_COINS);
        player.Diamonds = PlayerPrefs.GetInt(MainPrefs.PREFS_DIAMONDS, FIRST_TIME_DIAMONDS);

        // Initialize powerups for twice the number of coins and diamonds
        int doubleCoins = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_COINS);
        // The doubler flags are stored as ints. Only an exact 1 turns a flag on; any other value
        // leaves Player's flag as it was.
        if (doubleCoins == 1)
        {
            player.IsDoubleCoins = true;
        }
        int doubleDiamonds = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_DIAMONDS);
        if (doubleDiamonds == 1)
        {
            player.IsDoubleDiamonds = true;
        }

        int doubleClick = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_CLICK);
        if (doubleClick == 1)
        {
            player.IsDoubleClick = true;
        }

        // The labels are refreshed after both balances are loaded, so they show the saved values.
        UpdateCoinsGUI();
        UpdateDiamondsGUI();

        // Initialize statistics
        player.StatisticsAllClicksCount   = PlayerPrefs.GetInt(MainPrefs.PREFS_STATISTICS_ALL_CLICKS_COUNT,   0);
        // On a fresh install the lifetime totals start at 350 coins and 25 diamonds, matching the
        // starting balances. IncreaseCoins and IncreaseDiamonds add to them afterwards.
        player.StatisticsAllCoinsCount    = PlayerPrefs.GetInt(MainPrefs.PREFS_STATISTICS_ALL_COINS_COUNT,    FIRST_TIME_COINS);
        player.StatisticsAllDiamondsCount = PlayerPrefs.GetInt(MainPrefs.PREFS_STATISTICS_ALL_DIAMONDS_COUNT, FIRST_TIME_DIAMONDS);

        // Initialize Double Click
        player.DoubleClick10s = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_CLICK_10_SECONDS, 5);
        // First-run power-up stock: 5 ten-second, 3 thirty-second and 1 one-minute double clicks,
        // with none of the hour-long ones.
        player.DoubleClick30s = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_CLICK_30_SECONDS, 3);
        player.DoubleClick1m  = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_CLICK_1_MINUTE,   1);
        player.DoubleClick1h  = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_CLICK_1_HOUR,     0);
        player.DoubleClick12h = PlayerPrefs.GetInt(MainPrefs.PREFS_DOUBLE_CLICK_12_HOURS,   0);

        // Capacity and clicks per minute fall back to ComponentsFormCapacity's first-run
        // constants.
        player.BoxCapacity    = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY,             ComponentsFormCapacity.MAX_CAPACITY_FIRST_TIME);
        player.ClickPerMinute = PlayerPrefs.GetInt(MainPrefs.PREFS_CLICK_PER_MINUTE,     ComponentsFormCapacity.ONE_MINUTE_CLICKS_FIRST_TIME);
    }

    public void UpdateAvatarOrEgg(int lastSelectedAvatar)
    {
        // Level 0 is the egg stage. All avatars are hidden, the egg is shown and animator points
        // at the egg's Animator. Any other level hides the egg and shows lastSelectedAvatar, which
        // must be a valid index into gameObjCharacters.
        if (player.Level == 0)
        {
            ShowAvatar(HIDE_ALL_AVATARS);
            egg.SetActive(true);
            animator = eggClickAnimation;
        }
        else
        {
            egg.SetActive(false);
            ShowAvatar(lastSelectedAvatar);

            // Сохранение анимации выбранного аватара
            animator = gameObjCharacters[lastSelectedAvatar].GetComponent<Animator>();
        }
    }

    public void SaveTemporaryLevelAndXP()
    {
        // Snapshot of the browser state taken before browsing. LeaderboardsId is not part of it.
        tempAvatarIndex = selectAvatar.LastSelectedAvatar;

        tempLevel = selectAvatar.LevelPrefix;
        tempXP    = selectAvatar.XPPrefix;
    }

    public void UserClickXOnTheAvatarsForm()
    {
        // Writes the snapshot back, so after CurrentAvatar has moved the selection while browsing,
        // it points at the avatar in play again. Nothing is reloaded into player here.
        selectAvatar.LastSelectedAvatar = tempAvatarIndex;

        selectAvatar.LevelPrefix = tempLevel;
        selectAvatar.XPPrefix    = tempXP;
    }

    /// <summary>
    /// Loads level and XP for whichever avatar matches the index. Only the matching call below does
    /// anything. Every avatar has its call, so each index loads that avatar's own level, XP and
    /// prefixes before UpdateAvatarSize scales it.
    /// </summary>
    public void UpdateAvatarLevelAndXP(int lastSelectedAvatar)
    {
        // When the index matches none of these calls, selectAvatar and player keep their values
        // and UpdateAvatarSize rescales whatever avatar LastSelectedAvatar already names.
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_CHICKEN,        ScrollerItemSelected.CHICKEN);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_BEAR_NINJA,    ScrollerItemSelected.BEAR_NINJA);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_BEAR_ZOMBIE,   ScrollerItemSelected.BEAR_ZOMBIE);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_SKUNK,         ScrollerItemSelected.SKUNK);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_BEAVER,        ScrollerItemSelected.BEAVER);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_BULL,          ScrollerItemSelected.BULL);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_BUNNY,         ScrollerItemSelected.BUNNY);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_CROCODILE,     ScrollerItemSelected.CROCODILE);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_FOX,           ScrollerItemSelected.FOX);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_TIGER,         ScrollerItemSelected.TIGER);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_MONKEY,        ScrollerItemSelected.MONKEY);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_KITTY,         ScrollerItemSelected.KITTY);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_LION,          ScrollerItemSelected.LION);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_OWL,           ScrollerItemSelected.OWL);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_PENGUIN_BOY,   ScrollerItemSelected.PENGUIN_BOY);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_PENGUIN_LADY,  ScrollerItemSelected.PENGUIN_LADY);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_PENGUIN_UGLY,  ScrollerItemSelected.PENGUIN_UGLY);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_POLAR_BEAR,    ScrollerItemSelected.POLAR_BEAR);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_BEAR_STUDENT,  ScrollerItemSelected.BEAR_STUDENT);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_RHINO,         ScrollerItemSelected.RHINO);
        UpdateAvatarLevelAndXP(lastSelectedAvatar, ScrollerItemSelected.SELECT_TURTLE,        ScrollerItemSelected.TURTLE);

        // Runs after the calls above so the scale reflects the level just loaded.
        UpdateAvatarSize();
    }

    private void UpdateAvatarLevelAndXP(int lastSelectedAvatar, int arrayItem, string name)
    {
        if (lastSelectedAvatar == arrayItem)
        {
            // Logs the avatar name and index to the Unity console on every load.
            print(name + " : " + lastSelectedAvatar);

            // Keys are a prefix plus the avatar name, so each avatar keeps its own saved level and
            // XP.
            selectAvatar.LevelPrefix = MainPrefs.PREFIX_AVATAR_LEVEL + name;
            selectAvatar.XPPrefix    = MainPrefs.PREFIX_AVATAR_XP    + name;

            selectAvatar.LastSelectedAvatar = arrayItem;

            // An avatar with no saved level starts at 0, the egg stage.
            player.Level = PlayerPrefs.GetInt(selectAvatar.LevelPrefix, 0);

            if (player.Level == 0) // Egg
            {
                // XP counts down the clicks left. An egg with no saved XP starts at
                // EGG_MAX_CLICKS. A hatched avatar with no saved XP starts at LevelMAXClicks +
                // NEXT_LEVEL_STEP, read after player.Level has been assigned above.
                player.XP = PlayerPrefs.GetInt(selectAvatar.XPPrefix, Player.EGG_MAX_CLICKS);
            }
            else
            {
                player.XP = PlayerPrefs.GetInt(selectAvatar.XPPrefix, player.LevelMAXClicks + Player.NEXT_LEVEL_STEP);
            }

            UpdateLevelGUI();
            UpdateXPGUI();
        }
    }

    /*****************************/
    /*         Avatars           */
    /*****************************/

    public void ClickOverAvatarButtonLeaderboard()
    {
        // The level comes from PlayerPrefs under selectAvatar.LevelPrefix. While browsing,
        // CurrentAvatar has set that prefix and LeaderboardsId for the browsed avatar, so the
        // browsed avatar's saved level goes to its own leaderboard.
        int level = PlayerPrefs.GetInt(selectAvatar.LevelPrefix, 0);

        GetAchievements().SetScoreAndShowLeaderboard(selectAvatar.LeaderboardsId, level);
    }

    public void ClickOverAvatarButtonPrice()
    {
        // Acts on the avatar shown in the browser. The chicken is always selectable for free. The
        // other blocks check flags that are 0 while an avatar is unbought and 1 once it is bought.
        // PlayerPrefs.Save for a bought flag happens inside SelectAvatarAfterClickButonPrice.
        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_CHICKEN)
        {
            GetSounds().Play(Sounds.MENU_CLICK);
            SelectAvatarAfterClickButonPrice();
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAR_NINJA)
        {
            // Coin purchase pattern, repeated below. If the flag is 0 and coins cover the price,
            // it plays the buy sound, sets the flag in memory and in PlayerPrefs, subtracts the
            // price cast to int and selects the avatar. With Coins exactly equal to the price, the
            // >= test passes and the balance becomes 0. If coins are short, only a click sound
            // plays. If the flag is 1, it just selects.
            if ( componentsFormAvatar.prefBearNinja == 0 && player.Coins >= ComponentsFormAvatar.PRICE_BEAR_NINJA)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefBearNinja = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_BEAR_NINJA_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_BEAR_NINJA;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefBearNinja == 0 && player.Coins < ComponentsFormAvatar.PRICE_BEAR_NINJA)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefBearNinja == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAR_ZOMBIE)
        {
            if ( componentsFormAvatar.prefBearZombie == 0 && player.Coins >= ComponentsFormAvatar.PRICE_BEAR_ZOMBIE)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefBearZombie = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_BEAR_ZOMBIE_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_BEAR_ZOMBIE;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefBearZombie == 0 && player.Coins < ComponentsFormAvatar.PRICE_BEAR_ZOMBIE)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefBearZombie == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_PENGUIN_BOY)
        {
            if ( componentsFormAvatar.prefPenguinBoy == 0 && player.Coins >= ComponentsFormAvatar.PRICE_PENGUIN_BOY)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefPenguinBoy = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_PENGUIN_BOY_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_PENGUIN_BOY;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefPenguinBoy == 0 && player.Coins < ComponentsFormAvatar.PRICE_PENGUIN_BOY)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefPenguinBoy == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_OWL)
        {
            // The owl is priced in diamonds, so both the test and the deduction use
            // player.Diamonds.
            if ( componentsFormAvatar.prefOwl == 0 && player.Diamonds >= ComponentsFormAvatar.PRICE_OWL)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefOwl = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_OWL_BOUGHT, 1);
                player.Diamonds -= (int) ComponentsFormAvatar.PRICE_OWL;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefOwl == 0 && player.Diamonds < ComponentsFormAvatar.PRICE_OWL)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefOwl == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_PENGUIN_UGLY)
        {
            if ( componentsFormAvatar.prefPenguinUgly == 0 && player.Coins >= ComponentsFormAvatar.PRICE_PENGUIN_UGLY)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefPenguinUgly = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_PENGUIN_UGLY_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_PENGUIN_UGLY;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefPenguinUgly == 0 && player.Coins < ComponentsFormAvatar.PRICE_PENGUIN_UGLY)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefPenguinUgly == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_MONKEY)
        {
            if ( componentsFormAvatar.prefMonkey == 0 && player.Coins >= ComponentsFormAvatar.PRICE_MONKEY)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefMonkey = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_MONKEY_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_MONKEY;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefMonkey == 0 && player.Coins < ComponentsFormAvatar.PRICE_MONKEY)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefMonkey == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAR_STUDENT)
        {
            if ( componentsFormAvatar.prefBearStudent == 0 && player.Coins >= ComponentsFormAvatar.PRICE_BEAR_STUDENT)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefBearStudent = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_BEAR_STUDENT_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_BEAR_STUDENT;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefBearStudent == 0 && player.Coins < ComponentsFormAvatar.PRICE_BEAR_STUDENT)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefBearStudent == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_RHINO)
        {
            // Real-money avatar. While the flag is 0, this only starts inAppPurchases.Purchase;
            // this method neither changes the flag nor selects the avatar. The same holds for the
            // fox, tiger, skunk, lion, crocodile and bull.
            if ( componentsFormAvatar.prefRhino == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_RHINO);
            }
            else
            if (componentsFormAvatar.prefRhino == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_FOX)
        {
            if ( componentsFormAvatar.prefFox == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_FOX);
            }
            else
            if (componentsFormAvatar.prefFox == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_TIGER)
        {
            if ( componentsFormAvatar.prefTiger == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_TIGER);
            }
            else
            if (componentsFormAvatar.prefTiger == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAVER)
        {
            if ( componentsFormAvatar.prefBeaver == 0 && player.Coins >= ComponentsFormAvatar.PRICE_BEAVER)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefBeaver = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_BEAVER_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_BEAVER;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefBeaver == 0 && player.Coins < ComponentsFormAvatar.PRICE_BEAVER)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefBeaver == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_SKUNK)
        {
            if ( componentsFormAvatar.prefSkunk == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_SKUNK);
            }
            else
            if (componentsFormAvatar.prefSkunk == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_LION)
        {
            if ( componentsFormAvatar.prefLion == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_LION);
            }
            else
            if (componentsFormAvatar.prefLion == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_POLAR_BEAR)
        {
            if ( componentsFormAvatar.prefPolarBear == 0 && player.Coins >= ComponentsFormAvatar.PRICE_POLAR_BEAR)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefPolarBear = 1;
                // The polar bear's bought flag is stored under the PREF_BEAR_WHITE_BOUGHT key.
                PlayerPrefs.SetInt(MainPrefs.PREF_BEAR_WHITE_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_POLAR_BEAR;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefPolarBear == 0 && player.Coins < ComponentsFormAvatar.PRICE_POLAR_BEAR)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefPolarBear == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_CROCODILE)
        {
            if ( componentsFormAvatar.prefCrocodile == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_CROCODILE);
            }
            else
            if (componentsFormAvatar.prefCrocodile == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BUNNY)
        {
            // The bunny, like the owl and the turtle, is paid for in diamonds.
            if ( componentsFormAvatar.prefBunny == 0 && player.Diamonds >= ComponentsFormAvatar.PRICE_BUNNY)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefBunny = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_BUNNY_BOUGHT, 1);
                player.Diamonds -= (int) ComponentsFormAvatar.PRICE_BUNNY;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefBunny == 0 && player.Diamonds < ComponentsFormAvatar.PRICE_BUNNY)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefBunny == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BULL)
        {
            if ( componentsFormAvatar.prefBull == 0)
            {
                // Buy
                inAppPurchases.Purchase(GameInAppPurchases.ITEM_BULL);
            }
            else
            if (componentsFormAvatar.prefBull == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_KITTY)
        {
            if ( componentsFormAvatar.prefKitty == 0 && player.Coins >= ComponentsFormAvatar.PRICE_KITTY)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefKitty = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_KITTY_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_KITTY;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefKitty == 0 && player.Coins < ComponentsFormAvatar.PRICE_KITTY)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefKitty == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_PENGUIN_LADY)
        {
            if ( componentsFormAvatar.prefPenguinLady == 0 && player.Coins >= ComponentsFormAvatar.PRICE_PENGUIN_LADY)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefPenguinLady = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_PENGUIN_LADY_BOUGHT, 1);
                player.Coins -= (int) ComponentsFormAvatar.PRICE_PENGUIN_LADY;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefPenguinLady == 0 && player.Coins < ComponentsFormAvatar.PRICE_PENGUIN_LADY)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefPenguinLady == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_TURTLE)
        {
            if ( componentsFormAvatar.prefTurtle == 0 && player.Diamonds >= ComponentsFormAvatar.PRICE_TURTLE)
            {
                // Buy
                GetSounds().Play(Sounds.BUY_ITEM);
                componentsFormAvatar.prefTurtle = 1;
                PlayerPrefs.SetInt(MainPrefs.PREF_TURTLE_BOUGHT, 1);
                player.Diamonds -= (int) ComponentsFormAvatar.PRICE_TURTLE;
                SelectAvatarAfterClickButonPrice();
            }
            else
            if (componentsFormAvatar.prefTurtle == 0 && player.Diamonds < ComponentsFormAvatar.PRICE_TURTLE)
            {
                // Insufficient funds
                GetSounds().Play(Sounds.MENU_CLICK);
            }
            else
            if (componentsFormAvatar.prefTurtle == 1)
            {
                // Selected
                GetSounds().Play(Sounds.MENU_CLICK);
                SelectAvatarAfterClickButonPrice();
            }
        }
    }

    public void SelectAvatarAfterClickButonPrice()
    {
        // Reloads level and XP, which also rescales, before UpdateAvatarOrEgg, because that method
        // reads player.Level.
        UpdateAvatarLevelAndXP(selectAvatar.LastSelectedAvatar);

        UpdateAvatarOrEgg(selectAvatar.LastSelectedAvatar);

        // Persisting the index with Save also flushes a bought flag written just before by
        // ClickOverAvatarButtonPrice.
        PlayerPrefs.SetInt(MainPrefs.PREFS_LAST_SELECTED_AVATAR_INDEX, selectAvatar.LastSelectedAvatar);
        PlayerPrefs.Save();

        // The currency labels are refreshed because a purchase may have just changed a balance.
        UpdateCoinsGUI();

        UpdateDiamondsGUI();

        // Closing through HideAllForms does not restore the snapshot, so the new selection stays.
        HideAllForms();
    }

    /*****************************/
    /*         Shop              */
    /*****************************/

    public GameObject[] GetShopItems()
    {
        return shopItems;
    }

    public void SelectShopItem(int index)
    {
        // All items are turned off before the chosen one is turned on. An out-of-range index
        // throws after everything has already been hidden.
        for (int i = 0; i < shopItems.Length; i++)
        {
            shopItems[i].SetActive(false);
        }

        shopItems[index].SetActive(true);
    }

    /***************************/
    /*         Update          */
    /***************************/

    void Update()
    {
        // Runs every frame. A tap is handled before the Escape key in the same frame.
        TouchScreenClick();
        BackSpace();
    }

    /*****************************/
    /*    Get-Set functions      */
    /*****************************/
    
    private string MAXClicksOnLevel()
    {
        // Builds the "/max" suffix of the XP label. The egg shows EGG_MAX_CLICKS in full. Other
        // levels are abbreviated in thousands with one decimal by slicing digits, without
        // rounding: 12500 has five digits and gives "/12.5K", while 3499 gives "/3.4K".
        if (player.Level == 0)
        {
            return "/" + Player.EGG_MAX_CLICKS;
        }
        else
        {
            if (player.LevelMAXClicks.ToString().Length == 5)
            {
                return "/" + player.LevelMAXClicks.ToString().Substring(0, 2) + "." + player.LevelMAXClicks.ToString().Substring(2, 1) + "K";
            }
            else
            {
                return "/" + player.LevelMAXClicks.ToString().Substring(0, 1) + "." + player.LevelMAXClicks.ToString().Substring(1, 1) + "K";
            }
        }
    }

    private void UpdateXPGUI()
    {
        // For example, 120 clicks left of 3500 reads "120/3.5K". The number before the slash
        // counts down as the player taps.
        textXP.text = player.XP + MAXClicksOnLevel();
    }

    private void ShowAvatar(int index)
    {
        // Every avatar is turned off first. Unless the sentinel is passed, the one at index is
        // then turned on and animator switches to it; the sentinel leaves animator unchanged.
        for (int i = 0; i < gameObjCharacters.Length; i++)
        {
            gameObjCharacters[i].SetActive(false);
        }

        if (index != HIDE_ALL_AVATARS)
        {
            gameObjCharacters[index].SetActive(true);
            animator = gameObjCharacters[index].GetComponent<Animator>();
        }
    }

    private void SetAvatarNameText(string text)
    {
        shopTextName.text = text;
    }

    private void SetAvatarLevelText(string text)
    {
        shopTextLevel.text = text;
    }

    public void CurrentAvatar(int shopItem, string name, int avatarArray, string leaderboardId)
    {
        // Used while browsing. It rewrites selectAvatar's prefixes, index and leaderboard id but
        // loads nothing into player. The level label reads the saved level straight from
        // PlayerPrefs and shows "EGG" for 0.
        SelectShopItem(shopItem);
        SetAvatarNameText(name);

        selectAvatar.LevelPrefix = MainPrefs.PREFIX_AVATAR_LEVEL + name;
        int levelInt = PlayerPrefs.GetInt(selectAvatar.LevelPrefix, 0);

        selectAvatar.XPPrefix = MainPrefs.PREFIX_AVATAR_XP + name;

        selectAvatar.LastSelectedAvatar = avatarArray;

        selectAvatar.LeaderboardsId = leaderboardId;

        if (levelInt == 0)
        {
            SetAvatarLevelText("LEVEL: EGG");
        }
        else
        {
            SetAvatarLevelText("LEVEL: " + levelInt);
        }
    }

    private void ShowCurrentAvatarInForm()
    {
        // The button is set to the selected look first because the avatar shown is the one in
        // play. The matching call below then picks its position in shopItems, its name and its
        // leaderboard id string.
        componentsFormAvatar.textPrice.text = "SELECTED";
        componentsFormAvatar.rendererButton.material.mainTexture = componentsFormAvatar.textureButtonSelected;

        // Logs the current avatar index to the Unity console.
        print(selectAvatar.LastSelectedAvatar);

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_CHICKEN)
        {
            CurrentAvatar(0, ScrollerItemSelected.CHICKEN, ScrollerItemSelected.SELECT_CHICKEN, "LEADERBOARD_ID_CHICKEN");
        }
        
        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAR_NINJA)
        {
            CurrentAvatar(1, ScrollerItemSelected.BEAR_NINJA, ScrollerItemSelected.SELECT_BEAR_NINJA, "LEADERBOARD_ID_BEAR_NINJA");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAR_ZOMBIE)
        {
            CurrentAvatar(2, ScrollerItemSelected.BEAR_ZOMBIE, ScrollerItemSelected.SELECT_BEAR_ZOMBIE, "LEADERBOARD_ID_BEAR_ZOMBIE");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_PENGUIN_BOY)
        {
            CurrentAvatar(3, ScrollerItemSelected.PENGUIN_BOY, ScrollerItemSelected.SELECT_PENGUIN_BOY, "LEADERBOARD_ID_PENGUIN_BOY");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_OWL)
        {
            CurrentAvatar(4, ScrollerItemSelected.OWL, ScrollerItemSelected.SELECT_OWL, "LEADERBOARD_ID_OWL");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_PENGUIN_UGLY)
        {
            CurrentAvatar(5, ScrollerItemSelected.PENGUIN_UGLY, ScrollerItemSelected.SELECT_PENGUIN_UGLY, "LEADERBOARD_ID_PENGUIN_UGLY");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_MONKEY)
        {
            CurrentAvatar(6, ScrollerItemSelected.MONKEY, ScrollerItemSelected.SELECT_MONKEY, "LEADERBOARD_ID_MONKEY");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAR_STUDENT)
        {
            CurrentAvatar(7, ScrollerItemSelected.BEAR_STUDENT, ScrollerItemSelected.SELECT_BEAR_STUDENT, "LEADERBOARD_ID_BEAR_STUDENT");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_RHINO)
        {
            CurrentAvatar(8, ScrollerItemSelected.RHINO, ScrollerItemSelected.SELECT_RHINO, "LEADERBOARD_ID_RHINO");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_FOX)
        {
            CurrentAvatar(9, ScrollerItemSelected.FOX, ScrollerItemSelected.SELECT_FOX, "LEADERBOARD_ID_FOX");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_TIGER)
        {
            CurrentAvatar(10, ScrollerItemSelected.TIGER, ScrollerItemSelected.SELECT_TIGER, "LEADERBOARD_ID_TIGER");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BEAVER)
        {
            CurrentAvatar(11, ScrollerItemSelected.BEAVER, ScrollerItemSelected.SELECT_BEAVER, "LEADERBOARD_ID_BEAVER");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_SKUNK)
        {
            CurrentAvatar(12, ScrollerItemSelected.SKUNK, ScrollerItemSelected.SELECT_SKUNK, "LEADERBOARD_ID_SKUNK");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_LION)
        {
            CurrentAvatar(13, ScrollerItemSelected.LION, ScrollerItemSelected.SELECT_LION, "LEADERBOARD_ID_LION");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_POLAR_BEAR)
        {
            CurrentAvatar(14, ScrollerItemSelected.POLAR_BEAR, ScrollerItemSelected.SELECT_POLAR_BEAR, "LEADERBOARD_ID_POLAR_BEAR");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_CROCODILE)
        {
            CurrentAvatar(15, ScrollerItemSelected.CROCODILE, ScrollerItemSelected.SELECT_CROCODILE, "LEADERBOARD_ID_CROCODILE");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BUNNY)
        {
            CurrentAvatar(16, ScrollerItemSelected.BUNNY, ScrollerItemSelected.SELECT_BUNNY, "LEADERBOARD_ID_BUNNY");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_BULL)
        {
            CurrentAvatar(17, ScrollerItemSelected.BULL, ScrollerItemSelected.SELECT_BULL, "LEADERBOARD_ID_BULL");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_KITTY)
        {
            CurrentAvatar(18, ScrollerItemSelected.KITTY, ScrollerItemSelected.SELECT_KITTY, "LEADERBOARD_ID_KITTY");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_PENGUIN_LADY)
        {
            CurrentAvatar(19, ScrollerItemSelected.PENGUIN_LADY, ScrollerItemSelected.SELECT_PENGUIN_LADY, "LEADERBOARD_ID_PENGUIN_LADY");
        }

        if (selectAvatar.LastSelectedAvatar == ScrollerItemSelected.SELECT_TURTLE)
        {
            CurrentAvatar(20, ScrollerItemSelected.TURTLE, ScrollerItemSelected.SELECT_TURTLE, "LEADERBOARD_ID_TURTLE");
        }
    }

    public void UpdateCoinsGUI()
    {
        // The labels show the raw balances; only the XP label gets abbreviation, in
        // MAXClicksOnLevel.
        textCoins.text = player.Coins.ToString();
    }

    public void UpdateDiamondsGUI()
    {
        textDiamonds.text = player.Diamonds.ToString();
    }

    private void UpdateLevelGUI()
    {
        texLevel.text = player.Level.ToString();
    }

    private void CheckLevel(Transform trans, int level, float scaleXYZ)
    {
        // The amount is added to every axis only when the level is strictly above the threshold.
        // The parameter scaleXYZ hides the constant of the same name, so the amount is whatever
        // the caller passes.
        if (player.Level > level)
        {
            trans.localScale = new Vector3(trans.localScale.x + scaleXYZ, trans.localScale.y + scaleXYZ, trans.localScale.z + scaleXYZ);
        }
    }

    private void UpdateAvatarSize()
    {
        // Scale is reset and then accumulated. Level 5 passes thresholds 1 to 4: 0.4 + 0.1 + 0.035
        // + 0.035 + 0.1 = 0.67. Level 0 stays at 0.4. Level 20 reaches 1.325, and any level above
        // 99 reaches 2.165.
        Transform trans = gameObjCharacters[selectAvatar.LastSelectedAvatar].transform;

        trans.localScale = new Vector3(defaultScaleXYZ, defaultScaleXYZ, defaultScaleXYZ);

        CheckLevel(trans, 1,  scaleXYZ);
        CheckLevel(trans, 2,  scaleXYZStep);
        CheckLevel(trans, 3,  scaleXYZStep);
        CheckLevel(trans, 4,  scaleXYZ);
        CheckLevel(trans, 5,  scaleXYZStep);
        CheckLevel(trans, 6,  scaleXYZStep);
        CheckLevel(trans, 7,  scaleXYZStep);
        CheckLevel(trans, 8,  scaleXYZStep);
        CheckLevel(trans, 9,  scaleXYZ);
        CheckLevel(trans, 10, scaleXYZStep);
        CheckLevel(trans, 11, scaleXYZStep);
        CheckLevel(trans, 12, scaleXYZStep);
        CheckLevel(trans, 13, scaleXYZStep);
        CheckLevel(trans, 14, scaleXYZ);
        CheckLevel(trans, 15, scaleXYZStep);
        CheckLevel(trans, 16, scaleXYZStep);
        CheckLevel(trans, 17, scaleXYZStep);
        CheckLevel(trans, 18, scaleXYZStep);
        CheckLevel(trans, 19, scaleXYZStep);
        // There is a gap between 19 and 21, so no step is added on reaching level 21. Thresholds
        // at and after this line only change the size when they are crossed.
        CheckLevel(trans, 21, scaleXYZStep);
        CheckLevel(trans, 24, scaleXYZStep);
        CheckLevel(trans, 29, scaleXYZStep);
        CheckLevel(trans, 31, scaleXYZStep);
        CheckLevel(trans, 34, scaleXYZStep);
        CheckLevel(trans, 39, scaleXYZStep);
        CheckLevel(trans, 41, scaleXYZStep);
        CheckLevel(trans, 44, scaleXYZStep);
        CheckLevel(trans, 49, scaleXYZStep);
        CheckLevel(trans, 51, scaleXYZStep);
        CheckLevel(trans, 54, scaleXYZStep);
        CheckLevel(trans, 59, scaleXYZStep);
        CheckLevel(trans, 61, scaleXYZStep);
        CheckLevel(trans, 64, scaleXYZStep);
        CheckLevel(trans, 69, scaleXYZStep);
        CheckLevel(trans, 71, scaleXYZStep);
        CheckLevel(trans, 74, scaleXYZStep);
        CheckLevel(trans, 79, scaleXYZStep);
        CheckLevel(trans, 81, scaleXYZStep);
        CheckLevel(trans, 84, scaleXYZStep);
        CheckLevel(trans, 89, scaleXYZStep);
        CheckLevel(trans, 91, scaleXYZStep);
        CheckLevel(trans, 94, scaleXYZStep);
        CheckLevel(trans, 99, scaleXYZStep);
    }

    public void IncreaseXPCollectBoxClicks(int clicks)
    {
        // Applies a batch of clicks at once. XP is floored at 1 rather than going below, so a
        // batch larger than what is left still ends on the level-up check: with 30 left and 50
        // clicks, XP becomes 1 and the level rises.
        if (player.XP >= clicks)
        {
            player.XP -= clicks;
        }
        else
        {
            player.XP = 1;
        }

        // One avatar or egg animation plays for the whole batch, not one per click.
        PlayAvatarOrEggAnimation();

        if (player.XP < 2)
        {
            if (player.Level == 0) // Отключить Яйцо и включить Аватар
            {
                // Hatching: the eggDestroy object plays its animation and the selected avatar is
                // shown, which also points animator at it.
                eggDestroy.SetActive(true);
                eggDestroy.GetComponent<Egg>().StartAnimation();
                ShowAvatar(selectAvatar.LastSelectedAvatar);
            }

            // The refill is computed before Level++, so it reads LevelMAXClicks while Level still
            // holds the old value. The extra 1 sits above the default load value in
            // UpdateAvatarLevelAndXP.
            player.XP = player.LevelMAXClicks + Player.NEXT_LEVEL_STEP + 1;
            player.Level++;
            // Opens the level-up form, which also reaches the interstitial call in ShowForm.
            ShowForm(FORM_LEVELUP);

            UpdateLevelGUI();
            UpdateAvatarSize();
        }

        UpdateXPGUI();
    }

    private void IncreseXP(float x, float y)
    {
        // The level check runs before this tap's XP is subtracted. With 2 left and a single gain,
        // this tap leaves 1 and the next tap levels up, refills and then subtracts its own gain
        // from the refill.
        PlayAvatarOrEggAnimation();

        if (player.XP < 2)
        {
            if (player.Level == 0) // Отключить Яйцо и включить Аватар
            {
                eggDestroy.SetActive(true);
                eggDestroy.GetComponent<Egg>().StartAnimation();
                ShowAvatar(selectAvatar.LastSelectedAvatar);
            }

            player.XP = player.LevelMAXClicks + Player.NEXT_LEVEL_STEP + 1;
            player.Level++;
            
            ShowForm(FORM_LEVELUP);

            UpdateLevelGUI();
            UpdateAvatarSize();
        }

        // The gain starts at 1, doubles with the permanent double click and doubles again while
        // the x2 timer runs, so it is 1, 2 or 4.
        int num = 1;

        if (player.IsDoubleClick)
        {
            num *= 2;
        }

        if (x2Timer.IsX2TimerStarted())
        {
            num *= 2;
        }

        player.XP -= num;
        // Each tap counts once in the click statistics, whatever the multiplier.
        player.StatisticsAllClicksCount++;

        // One popup per tap, matching the gain, at z -6 at the tap point.
        if (num == 1)
        {
            Instantiate(prefabXP,  new Vector3(x, y, -6), Quaternion.identity);
        }
        if (num == 2)
        {
            Instantiate(prefab2XP, new Vector3(x, y, -6), Quaternion.identity);
        }
        if (num == 4)
        {
            Instantiate(prefab4XP, new Vector3(x, y, -6), Quaternion.identity);
        }

        UpdateXPGUI();
    }

    public void IncreaseDoubleClick10sec(int count)
    {
        // These adjust the in-memory counters only; nothing is written to PlayerPrefs here.
        player.DoubleClick10s += count;
    }

    public void IncreaseDoubleClick30sec(int count)
    {
        player.DoubleClick30s += count;
    }

    public void IncreaseDoubleClick1minute(int count)
    {
        player.DoubleClick1m += count;
    }

    public void IncreaseDoubleClick1hour(int count)
    {
        player.DoubleClick1h += count;
    }

    public void IncreaseDoubleClick12hours(int count)
    {
        player.DoubleClick12h += count;
    }

    public void IncreaseCoins(int coins)
    {
        // Raises both the balance and the lifetime total. No label is refreshed here, so callers
        // must call UpdateCoinsGUI themselves.
        player.Coins                 += coins;
        player.StatisticsAllCoinsCount += coins;
    }

    private void IncreseCoins(float x, float y)
    {
        // A tap reward is 1 coin, or 2 with the double-coins flag, since IncreaseCoins runs once
        // more. Both count toward the lifetime total.
        PlayAvatarOrEggAnimation();

        IncreaseCoins(1);

        if (player.IsDoubleCoins)
        {
            IncreaseCoins(1);
        }

        UpdateCoinsGUI();

        GetSoundsAsync().Play(SoundsAsync.COIN_PICK_UP);

        // The coin popup is offset up and to the right of the tap point, at z -6.1.
        Instantiate(prefabCoin, new Vector3(x + 0.5f, y + 0.3f, -6.1f), Quaternion.identity);
    }

    public void IncreaseDiamonds(int diamonds)
    {
        // Raises both the balance and the lifetime total. As with coins, the caller refreshes the
        // label.
        player.Diamonds                 += diamonds;
        player.StatisticsAllDiamondsCount += diamonds;
    }

    private void IncreseDiamonds(float x, float y)
    {
        // A tap reward is 1 diamond, or 2 with the double-diamonds flag.
        PlayAvatarOrEggAnimation();

        IncreaseDiamonds(1);

        if (player.IsDoubleDiamonds)
        {
            IncreaseDiamonds(1);
        }

        UpdateDiamondsGUI();

        GetSoundsAsync().Play(SoundsAsync.DIAMOND_PICK_UP);

        // Spawned with no position argument, so the animation appears at the prefab's own
        // position.
        Instantiate(prefabDiamondAnim);
    }

    private void Increase(float x, float y)
    {
        // From zero, the 51st call pushes coinsClickCount to 51, which is above 50, so the coin is
        // paid and the counter resets. Diamonds work the same way at 401. XP is applied on every
        // call after any reward.
        coinsClickCount++;
        diamondsClickCount++;

        if (coinsClickCount > MAX_COINS_COUNT)
        {
            coinsClickCount = 0;

            IncreseCoins(x, y);
        }

        if (diamondsClickCount > MAX_DIAMONDS_COUNT)
        {
            diamondsClickCount = 0;

            IncreseDiamonds(x, y);
        }

        IncreseXP(x, y);
    }

    private void PlayAvatarOrEggAnimation()
    {
        // The egg restarts state 0 of its own Animator. An avatar plays a random state name from
        // MainPrefs.ANIMATIONS. The int overload of Random.Range excludes the upper bound, so any
        // non-empty array yields a valid index.
        if (player.Level == 0) // Яйцо
        {
            eggClickAnimation.Play(0);
        }
        else // Аватар
        {
            int animation  = UnityEngine.Random.Range(0, MainPrefs.ANIMATIONS.Length);
            animator.Play(MainPrefs.ANIMATIONS[animation]);
        }
    }

    /*****************************/
    /*     Device Back (ESC)     */
    /*****************************/

    private void BackSpace()
    {
        // In Unity, KeyCode.Escape also reports the Android back key. The loop below stops
        // updating its flag once it finds an active form.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Hide all forms
            bool anyFormIsVisible = false;
            for (int i = 0; i < forms.Length; i++)
            {
                if (!anyFormIsVisible)
                {
                    anyFormIsVisible = forms[i].activeSelf;
                }
            }

            // If any form is open, Back closes all forms. If none is open, it opens the exit form
            // instead.
            if (anyFormIsVisible)
            {
                // Back on the avatars form undoes the browsing, as its X does.
                if (forms[FORM_CHARACTERS].activeSelf)
                {
                    UserClickXOnTheAvatarsForm();
                }
                HideAllForms();
            }
            else
            {
                ShowForm(FORM_EXIT);
            }
        }
    }

    /*****************************/
    /*       Click Screen        */
    /*****************************/

    private void TouchScreenClick()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Touches also arrive as mouse button 0 through Unity's default touch-to-mouse
            // simulation. Camera.main needs a camera tagged MainCamera.
            Ray        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Any hit collider with ClickEffectButtonAction gets the press effect, whether or
                // not it is one of the scene tap targets below.
                if (hit.collider.GetComponent<ClickEffectButtonAction>() != null)
                {
                    hit.collider.GetComponent<ClickEffectButtonAction>().Resize();
                    hit.collider.GetComponent<ClickEffectButtonAction>().isClicked = true;
                }

                // Only these six collider names count as game taps. The avatar collider earns
                // rewards without playing a scenery animation.
                if (hit.collider.name.Equals(MainPrefs.AVATAR_COLLIDER)     ||
                    hit.collider.name.Equals(MainPrefs.HOUSE_COLLIDER)      ||
                    hit.collider.name.Equals(MainPrefs.TREE_COLLIDER)       ||
                    hit.collider.name.Equals(MainPrefs.BARREL_BIG_COLLIDER) ||
                    hit.collider.name.Equals(MainPrefs.BARREL_SMALL_COLLIDER) ||
                    hit.collider.name.Equals(MainPrefs.BENCH_COLLIDER))
                {   
                    if (hit.collider.name.Equals(MainPrefs.BARREL_BIG_COLLIDER))
                    {
                        animationBarrelBig.Play(MainPrefs.BARREL_BIG_ANIMATION);
                    }
                    else
                    if (hit.collider.name.Equals(MainPrefs.BARREL_SMALL_COLLIDER))
                    {
                        animationBarrelSmall.Play(MainPrefs.BARREL_SMALL_ANIMATION);
                    }
                    else
                    if (hit.collider.name.Equals(MainPrefs.BENCH_COLLIDER))
                    {
                        animationBench.Play(MainPrefs.BENCH_ANIMATION);
                    }
                    else
                    if (hit.collider.name.Equals(MainPrefs.HOUSE_COLLIDER))
                    {
                        animationHouse.Play(MainPrefs.HOUSE_ANIMATION);
                    }
                    else
                    if (hit.collider.name.Equals(MainPrefs.TREE_COLLIDER))
                    {
                        animationTree.Play(MainPrefs.TREE_ANIMATION);
                    }

                    // Any counted tap hides the egg hand hint.
                    hintHands.HideHintEgg();

                    Increase(hit.point.x, hit.point.y);

                    // With exactly two touches in this frame, two more Increase calls run, so
                    // three taps are credited at the same point.
                    if (Input.touchCount == 2)
                    {
                        Increase(hit.point.x, hit.point.y);
                        Increase(hit.point.x, hit.point.y);
                    }
                }
            }
        }
    }
}
