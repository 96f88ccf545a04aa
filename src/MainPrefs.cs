/*
 * Collects the fixed strings the game looks things up by, as public static read-only fields that
 * are read through the class name with no instance. Under its comment headings it holds names of
 * scene objects, such as the timer text PowerUpTimer passes to GameObject.Find, and keys for saved
 * values, such as the seconds key PowerUpTimer reads with PlayerPrefs.GetInt. It also holds store
 * and web addresses, a tag name and a list of animation names. Lookups match the exact text, so
 * editing a value changes which object or saved entry is reached, while renaming a field only
 * touches code.
 */
using UnityEngine;
using System;

/// <summary>
/// Every member is static, so attaching this MonoBehaviour to an object gives that object no
/// behaviour, and code reads the values as MainPrefs.NAME.
/// </summary>
public class MainPrefs : MonoBehaviour
{
    //****//
    //Camera
    public static readonly string MAIN_CAMERA = "Main Camera";
    //****//
    //ADS Object
    public static readonly string ADS = "Ads";
    //****//
    //Leaderboard Game Object
    public static readonly string LEADERBOARD = "Leaderboard";
    //****//
    //Purchases Game Object
    public static readonly string PURCHASES = "Purchases";
    //****//
    //Sounds Game Object
    public static readonly string SOUNDS = "Sounds";
    //****//
    //Async Sounds Game Object
    public static readonly string SOUNDS_ASYNC = "Sounds_Async";
    //****//
    //Developer Web Site
    public static readonly string URL_FACEBOOK = "https://m.facebook.com/Jalberia.org";
    public static readonly string URL_GOOGLE_PLUS = "https://plus.google.com/u/0/000000000000000000000/posts";
    /// <summary>
    /// The market: addresses are Android store links, which open the store app instead of a browser
    /// when it is installed; the two addresses above are ordinary web pages.
    /// </summary>
    public static readonly string URL_MY_BABY = "market://details?id=com.drasavan.baby";
    /// <summary>
    /// The backslash escapes put literal double quotes around the publisher name inside the search
    /// query.
    /// </summary>
    public static readonly string URL_MORE_GAMES = "market://search?q=pub:\"Jalberia\"";
    public static readonly string URL_RATE = "market://details?id=com.belreno.growapet";
    //****//
    // Directional Light Game Object
    public static readonly string DIRECTIONAL_LIGHT = "Directional Light";
    //****//
    // Prefs Name
    public static readonly string PREFS_HINT_HAND_EGG = "HINT_HAND_EGG";
    /// <summary>
    /// These keys work like PREFS_X2_CLICK_SECONDS, which PowerUpTimer reads with
    /// PlayerPrefs.GetInt: an entry is found only by the exact same string. Changing a value here
    /// leaves anything saved under the old text unread, and two fields with equal values would
    /// share one entry.
    /// </summary>
    public static readonly string PREFS_HINT_HAND_STORE = "HINT_HAND_STORE";
    public static readonly string PREFS_HINT_HAND_BUY_POWER_UPS_1_MIN = "HINT_HAND_BUY_POWER_UPS_1_MIN";
    public static readonly string PREFS_HINT_POWER_UPS = "HINT_POWER_UPS";
    public static readonly string PREFS_HINT_POWER_UPS_1_MIN = "HINT_POWER_UPS_1_MIN";
    /// <summary>
    /// The field name starts with PREFS_ but the stored key starts with PREF_, so saved data shows
    /// the value, not the field name.
    /// </summary>
    public static readonly string PREFS_RESTORE_PURCHASES_SHOW = "PREF_RESTORE_PURCHASES_SHOW";
    public static readonly string PREFS_USER_EMAIL = "PREFS_USER_EMAIL";
    public static readonly string PREFS_STORY_FIRST_TIME = "PREFS_STORY_FIRST_TIME";
    public static readonly string PREFS_COINS = "PREFS_COINS";
    public static readonly string PREFS_DIAMONDS = "PREFS_DIAMONDS";
    public static readonly string PREFS_DOUBLE_COINS = "PREFS_DOUBLE_COINS";
    public static readonly string PREFS_DOUBLE_DIAMONDS = "PREFS_DOUBLE_DIAMONDS";
    public static readonly string PREFS_DOUBLE_CLICK = "PREFS_DOUBLE_CLICK";
    /// <summary>
    /// The stored key writes 10SECONDS with no underscore, as the 30-second key below does, while
    /// the minute and hour keys keep the underscore; match the values exactly.
    /// </summary>
    public static readonly string PREFS_DOUBLE_CLICK_10_SECONDS = "PREFS_DOUBLE_CLICK_10SECONDS";
    public static readonly string PREFS_DOUBLE_CLICK_30_SECONDS = "PREFS_DOUBLE_CLICK_30SECONDS";
    public static readonly string PREFS_DOUBLE_CLICK_1_MINUTE = "PREFS_DOUBLE_CLICK_1_MINUTE";
    public static readonly string PREFS_DOUBLE_CLICK_1_HOUR = "PREFS_DOUBLE_CLICK_1_HOUR";
    public static readonly string PREFS_DOUBLE_CLICK_12_HOURS = "PREFS_DOUBLE_CLICK_12_HOURS";
    //avatar prefs
    public static readonly string PREFS_LAST_SELECTED_AVATAR_INDEX = "PREFS_LAST_SELECTED_AVATAR_INDEX";
    /// <summary>
    /// A prefix rather than a whole key: it ends in an underscore so that text appended to it forms
    /// a key, for example appending 2 gives PREFIX_AVATAR_LEVEL_2. The XP prefix below works the
    /// same way.
    /// </summary>
    public static readonly string PREFIX_AVATAR_LEVEL = "PREFIX_AVATAR_LEVEL_";
    public static readonly string PREFIX_AVATAR_XP = "PREFIX_AVATAR_XP_";
    //end avatar prefs
    //Statistics prefs
    public static readonly string PREFS_STATISTICS_ALL_CLICKS_COUNT = "PREFS_STATISTICS_ALL_CLICKS_COUNT";
    /// <summary>
    /// The statistics keys share the PREFS_STATISTICS_ALL_ stem; Player keeps matching counters for
    /// clicks, coins, diamonds and friends, but none for login time.
    /// </summary>
    public static readonly string PREFS_STATISTICS_ALL_LOGIN_TIME_COUNT = "PREFS_STATISTICS_ALL_LOGIN_TIME_COUNT";
    public static readonly string PREFS_STATISTICS_ALL_COINS_COUNT = "PREFS_STATISTICS_ALL_COINS_COUNT";
    public static readonly string PREFS_STATISTICS_ALL_DIAMONDS_COUNT = "PREFS_STATISTICS_ALL_DIAMONDS_COUNT";
    public static readonly string PREFS_STATISTICS_ALL_FRIENDS_COUNT = "PREFS_STATISTICS_ALL_FRIENDS_COUNT";
    //End Statistics prefs
    public static readonly string PREFS_LAST_BONUS_DAY = "PREFS_LAST_BONUS_DAY";
    /// <summary>
    /// The bonus entries are three separate keys; the _DATE_TIME one is an entry of its own, not
    /// part of the first.
    /// </summary>
    public static readonly string PREFS_LAST_BONUS_DAY_DATE_TIME = "PREFS_LAST_BONUS_DAY_DATE_TIME";
    public static readonly string PREFS_FIRST_BONUS_DAY = "PREFS_FIRST_BONUS_DAY";
    //Power-up Rechism
    public static readonly string PREFS_X2_CLICK_SECONDS = "PREFS_X2_CLICK_SECONDS";
    /// <summary>
    /// The key just above holds the seconds left on the double-click timer: PowerUpTimer.Start
    /// reads it with a default of 0 and resumes counting only when the stored value is above 0.
    /// </summary>
    public static readonly string PREFS_CLICK_PER_MINUTE = "PREFS_CLICK_PER_MINUTE";
    public static readonly string PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX = "PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX";
    public static readonly string PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX_FIRST_TIME = "PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX_FIRST_TIME";
    public static readonly string PREFS_CAPACITY = "PREFS_CAPACITY";
    /// <summary>
    /// There is one key per click-per-minute level, 2 through 8, each spelled out in full.
    /// </summary>
    public static readonly string PREFS_1_MINUTE_2_CLICKS = "PREFS_1_MINUTE_2_CLICKS";
    public static readonly string PREFS_1_MINUTE_3_CLICKS = "PREFS_1_MINUTE_3_CLICKS";
    public static readonly string PREFS_1_MINUTE_4_CLICKS = "PREFS_1_MINUTE_4_CLICKS";
    public static readonly string PREFS_1_MINUTE_5_CLICKS = "PREFS_1_MINUTE_5_CLICKS";
    public static readonly string PREFS_1_MINUTE_6_CLICKS = "PREFS_1_MINUTE_6_CLICKS";
    public static readonly string PREFS_1_MINUTE_7_CLICKS = "PREFS_1_MINUTE_7_CLICKS";
    public static readonly string PREFS_1_MINUTE_8_CLICKS = "PREFS_1_MINUTE_8_CLICKS";
    /// <summary>
    /// The 3000 key is declared ahead of 500, but declaration order has no effect, because each key
    /// is looked up by its text alone.
    /// </summary>
    public static readonly string PREFS_CAPACITY_3000_CLICKS = "PREFS_CAPACITY_3000_CLICKS";
    public static readonly string PREFS_CAPACITY_500_CLICKS = "PREFS_CAPACITY_500_CLICKS";
    public static readonly string PREFS_CAPACITY_900_CLICKS = "PREFS_CAPACITY_900_CLICKS";
    public static readonly string PREFS_CAPACITY_1100_CLICKS = "PREFS_CAPACITY_1100_CLICKS";
    public static readonly string PREFS_CAPACITY_1400_CLICKS = "PREFS_CAPACITY_1400_CLICKS";
    public static readonly string PREFS_CAPACITY_2000_CLICKS = "PREFS_CAPACITY_2000_CLICKS";
    public static readonly string PREFS_CAPACITY_2500_CLICKS = "PREFS_CAPACITY_2500_CLICKS";
    //Purchased
    public static readonly string PREF_CHICKEN_BOUGHT = "PREF_CHICKEN_BOUGHT";
    /// <summary>
    /// Together with the chicken key above, each character has its own key of the form
    /// PREF_&lt;NAME&gt;_BOUGHT, so a new character gets a new key of that form.
    /// </summary>
    public static readonly string PREF_BEAR_NINJA_BOUGHT = "PREF_BEAR_NINJA_BOUGHT";
    public static readonly string PREF_BEAR_ZOMBIE_BOUGHT = "PREF_BEAR_ZOMBIE_BOUGHT";
    public static readonly string PREF_PENGUIN_BOY_BOUGHT = "PREF_PENGUIN_BOY_BOUGHT";
    public static readonly string PREF_OWL_BOUGHT = "PREF_OWL_BOUGHT";
    public static readonly string PREF_PENGUIN_UGLY_BOUGHT = "PREF_PENGUIN_UGLY_BOUGHT";
    public static readonly string PREF_MONKEY_BOUGHT = "PREF_MONKEY_BOUGHT";
    public static readonly string PREF_BEAR_STUDENT_BOUGHT = "PREF_BEAR_STUDENT_BOUGHT";
    public static readonly string PREF_RHINO_BOUGHT = "PREF_RHINO_BOUGHT";
    public static readonly string PREF_FOX_BROWN_BOUGHT = "PREF_FOX_BROWN_BOUGHT";
    public static readonly string PREF_TIGER_BOUGHT = "PREF_TIGER_BOUGHT";
    public static readonly string PREF_BEAVER_BOUGHT = "PREF_BEAVER_BOUGHT";
    public static readonly string PREF_SKUNK_BOUGHT = "PREF_SKUNK_BOUGHT";
    public static readonly string PREF_LION_BOUGHT = "PREF_LION_BOUGHT";
    public static readonly string PREF_BEAR_WHITE_BOUGHT = "PREF_BEAR_WHITE_BOUGHT";
    public static readonly string PREF_CROCODILE_BOUGHT = "PREF_CROCODILE_BOUGHT";
    public static readonly string PREF_BUNNY_BOUGHT = "PREF_BUNNY_BOUGHT";
    public static readonly string PREF_BULL_BOUGHT = "PREF_BULL_BOUGHT";
    public static readonly string PREF_KITTY_BOUGHT = "PREF_KITTY_BOUGHT";
    public static readonly string PREF_PENGUIN_LADY_BOUGHT = "PREF_PENGUIN_LADY_BOUGHT";
    public static readonly string PREF_TURTLE_BOUGHT = "PREF_TURTLE_BOUGHT";
    //Hide Ads
    public static readonly string PREF_HIDE_ADS = "PREF_HIDE_ADS";
    //Rate Form
    public static readonly string PREF_RATE_FORM_SHOW = "PREF_RATE_FORM_SHOW_1";
    /// <summary>
    /// Both rate-form keys end in _1, which the field names do not show; entries saved under the
    /// same text without _1 are different entries.
    /// </summary>
    public static readonly string PREF_RATE_FORM_COUNT = "PREF_RATE_FORM_COUNT_1";
    //****//
    //General Buttons
    public static readonly string BUTTON_BONUS = "Button_Bonus";
    /// <summary>
    /// Object names under these headings are matched by their exact text, as GameObject.Find does
    /// in PowerUpTimer.
    /// </summary>
    public static readonly string BUTTON_RATE_STAR = "Button_Rate_Star";
    public static readonly string BUTTON_CAPACITY = "Button_Capacity";
    public static readonly string BUTTON_POWER_UPS = "Button_Power_Ups";
    /// <summary>
    /// Despite the BUTTON_ prefix, these values name a panel and a text object; PowerUpTimer.Start
    /// finds the text one and writes its countdown into that object's TextMesh.
    /// </summary>
    public static readonly string BUTTON_POWER_UPS_PANEL = "Panel_Power_Up";
    public static readonly string BUTTON_POWER_UPS_TEXT = "Text_Power_Up_Timer";
    public static readonly string BUTTON_FRIENDS = "Button_Friends";
    public static readonly string BUTTON_STATISTICS = "Button_Statistics";
    public static readonly string BUTTON_STORE = "Button_Store";
    //End
    //****//
    //General Game Objects
    public static readonly string LEVEL_GUI = "Level_GUI";
    public static readonly string LEVEL_RED_PANEL_GUI = "Panel_Level_Red";
    public static readonly string LEVEL_GUI_TEXT = "Text_Level";
    public static readonly string LEVEL_GUI_TEXT_XP = "TM_XP";
    /// <summary>
    /// The money and diamond groups each have a container name, a TM_ text name and a name ending
    /// in +.
    /// </summary>
    public static readonly string MONEY_GUI = "Money_GUI";
    public static readonly string MONEY_GUI_TEXT = "TM_Coins";
    public static readonly string MONEY_GUI_PLUS = "Money_+";
    public static readonly string DIAMONDS_GUI = "Diamonds_GUI";
    public static readonly string DIAMONDS_GUI_TEXT = "TM_Diamonds";
    public static readonly string DIAMONDS_GUI_PLUS = "Diamonds_+";
    //End
    //****//
    //About Form
    public static readonly string ABOUT_GP_LOGOUT = "Button_GP_Logout";
    public static readonly string ABOUT_FB_LOGOUT = "Button_FB_Logout";
    public static readonly string ABOUT_MORE_GAMES = "Button_More_Games";
    public static readonly string ABOUT_FACEBOOK = "Button_Facebook";
    public static readonly string ABOUT_GOOGLE_PLUS = "Button_Google_Plus";
    public static readonly string ABOUT_MY_BABY = "Button_My_Baby";
    //Rate Form
    public static readonly string FORM_RATE_X = "Button_Rating_X";
    /// <summary>
    /// FORM_RATE_X above and the two names here belong to the rate form and are separate from the
    /// rate-form prefs keys earlier.
    /// </summary>
    public static readonly string BUTTON_RATE = "Button_Rate";
    public static readonly string BUTTON_RATE_CANCEL = "Button_Rate_Cancel";
    //End
    //****//
    //Colliders Game Objects
    public static readonly string AVATAR_COLLIDER = "Avatar_Collider";
    /// <summary>
    /// The collider names differ from the environment object names further down, so finding a
    /// collider needs its own string.
    /// </summary>
    public static readonly string TREE_COLLIDER = "Tree_Collider";
    public static readonly string HOUSE_COLLIDER = "House_Collider";
    public static readonly string BARREL_BIG_COLLIDER = "Barrel_Big_Collider";
    public static readonly string BARREL_SMALL_COLLIDER = "Barrel_Small_Collider";
    public static readonly string BENCH_COLLIDER = "Bench_Collider";
    //End
    //****//
    //Env object animation
    public static readonly string TREE_ANIMATION = "AnimationTree";
    public static readonly string HOUSE_ANIMATION = "AnimationHouse";
    public static readonly string BARREL_BIG_ANIMATION = "AnimationBigBarrel";
    public static readonly string BARREL_SMALL_ANIMATION = "AnimationSmallBarrel";
    /// <summary>
    /// Only this animation name starts with Animation_ with an underscore, where the others run
    /// straight into the word, so it must be matched as written.
    /// </summary>
    public static readonly string BENCH_ANIMATION = "Animation_Bench";
    //End
    //****//
    //Env objects
    public static readonly string TREE_OBJECT = "Tree";
    public static readonly string HOUSE_OBJECT = "House";
    public static readonly string BARREL_BIG_OBJECT = "Env_barrel1_prefab";
    /// <summary>
    /// The two barrel names differ only by the trailing _2.
    /// </summary>
    public static readonly string BARREL_SMALL_OBJECT = "Env_barrel1_prefab_2";
    public static readonly string BENCH_OBJECT = "Env_bench1_prefab";
    //End
    //****//
    //Power ups
    //DOUBLE CLICK
    public static readonly string BUTTON_DOUBLE_CLICK_FOREVER = "Double_Click_FOREVER_Button";
    /// <summary>
    /// The double-click button names carry the duration in short form, 10s to 12h, plus FOREVER and
    /// FREE variants; no prefs key is named with FOREVER or FREE.
    /// </summary>
    public static readonly string BUTTON_DOUBLE_CLICK_10_SECONDS = "Double_Click_10s_Button";
    public static readonly string BUTTON_DOUBLE_CLICK_30_SECONDS = "Double_Click_30s_Button";
    public static readonly string BUTTON_DOUBLE_CLICK_1_MINUTE = "Double_Click_1m_Button";
    public static readonly string BUTTON_DOUBLE_CLICK_1_HOUR = "Double_Click_1h_Button";
    public static readonly string BUTTON_DOUBLE_CLICK_12_HOURS = "Double_Click_12h_Button";
    public static readonly string BUTTON_DOUBLE_CLICK_FREE = "Double_Click_FREE_Button";
    //Click Per Minute
    public static readonly string BUTTON_CLICK_PER_MINUTE_2_CLICKS = "Button_1_Min_2_Clicks";
    public static readonly string BUTTON_CLICK_PER_MINUTE_3_CLICKS = "Button_1_Min_3_Clicks";
    public static readonly string BUTTON_CLICK_PER_MINUTE_4_CLICKS = "Button_1_Min_4_Clicks";
    public static readonly string BUTTON_CLICK_PER_MINUTE_5_CLICKS = "Button_1_Min_5_Clicks";
    public static readonly string BUTTON_CLICK_PER_MINUTE_6_CLICKS = "Button_1_Min_6_Clicks";
    public static readonly string BUTTON_CLICK_PER_MINUTE_7_CLICKS = "Button_1_Min_7_Clicks";
    public static readonly string BUTTON_CLICK_PER_MINUTE_8_CLICKS = "Button_1_Min_8_Clicks";
    //Box
    public static readonly string BUTTON_500_CAPACITY = "Button_Box_500_Clicks";
    public static readonly string BUTTON_900_CAPACITY = "Button_Box_900_Clicks";
    public static readonly string BUTTON_1100_CAPACITY = "Button_Box_1100_Clicks";
    public static readonly string BUTTON_1400_CAPACITY = "Button_Box_1400_Clicks";
    public static readonly string BUTTON_2000_CAPACITY = "Button_Box_2000_Clicks";
    public static readonly string BUTTON_2500_CAPACITY = "Button_Box_2500_Clicks";
    public static readonly string BUTTON_3000_CAPACITY = "Button_Box_3000_Clicks";
    //Power Ups Active
    public static readonly string USE_BUTTON_DOUBLE_CLICK_10_SECONDS = "Use_Double_Click_10s_Button";
    public static readonly string USE_BUTTON_DOUBLE_CLICK_30_SECONDS = "Use_Double_Click_30s_Button";
    public static readonly string USE_BUTTON_DOUBLE_CLICK_1_MINUTE = "Use_Double_Click_1m_Button";
    public static readonly string USE_BUTTON_DOUBLE_CLICK_1_HOUR = "Use_Double_Click_1h_Button";
    public static readonly string USE_BUTTON_DOUBLE_CLICK_12_HOURS = "Use_Double_Click_12h_Button";
    public static readonly string USE_BUTTON_DOUBLE_CLICK_FREE = "Use_Double_Click_FREE_Button";
    //Tags
    public static readonly string TAG_CHARACTERS = "Tag_Characters";
    //Tabs
    public static readonly string TAB_X2_CLICK = "Tab_X2_Click";
    /// <summary>
    /// Tab names for the three power-up groups above: x2 click, click per minute and capacity.
    /// </summary>
    public static readonly string TAB_CLICK_PER_MINUTE = "Tab_Click_Per_Minute";
    public static readonly string TAB_CAPACITY = "Tab_Capacity";
    //End
    //****//
    //Level Up Characters
    public static readonly string FORM_CHARACTERS = "Form_Characters";
    public static readonly string FORM_CHARACTERS_X = "Form_Characters_X";
    public static readonly string FORM_CHARACTERS_ABOUT = "Form_Characters_About";
    //End
    //****//
    //Main Menu Buttons
    public static readonly string FORM_ABOUT = "Form_About";
    /// <summary>
    /// FORM_ABOUT names a form, and the _X entries below all have values that start with Button_,
    /// except FORM_STORY_X, whose value starts with Form_.
    /// </summary>
    public static readonly string FORM_ABOUT_X = "Button_About_X";
    public static readonly string FORM_CAPACITY_X = "Button_Capacity_X";
    public static readonly string FORM_BONUS_X = "Button_Bonus_X";
    //Statistics
    public static readonly string FORM_STATISTICS_X = "Button_Statistics_X";
    /// <summary>
    /// The login-time value is Button_LogInTime, in mixed case with no underscore between its
    /// words, and the friends value includes FB.
    /// </summary>
    public static readonly string BUTTON_STATISTICS_ALL_CLICKS = "Button_All_Clicks";
    public static readonly string BUTTON_STATISTICS_ALL_LOGIN_TIME = "Button_LogInTime";
    public static readonly string BUTTON_STATISTICS_ALL_COINS = "Button_All_Coins";
    public static readonly string BUTTON_STATISTICS_ALL_DIAMONDS = "Button_All_Diamonds";
    public static readonly string BUTTON_STATISTICS_ALL_FB_FRIENDS = "Button_All_FB_Friends";
    public static readonly string FORM_STATISTICS_BUTTON_OK = "Button_Statistics_OK";
    public static readonly string FORM_POWER_UPS_X = "Button_Power_Ups_X";
    public static readonly string FORM_DIAMONDS_X = "Button_Diamonds_X";
    public static readonly string FORM_COINS_X = "Button_Coins_X";
    public static readonly string FORM_LEVEL_UP_X = "Button_Level_Up_X";
    public static readonly string FORM_STORY_X = "Form_Story_X";
    //Store
    public static readonly string FORM_STORE_X = "Button_Shop_X";
    /// <summary>
    /// FORM_STORE_X above matches Button_Shop_X, and the two fields after this one name Form_
    /// objects despite their BUTTON_ prefix.
    /// </summary>
    public static readonly string BUTTON_CHARACTERS_PRICE = "Button_Avatar_Price";
    public static readonly string BUTTON_CHARACTERS_LEADERBOARD = "Form_Characters_Leaderboard";
    public static readonly string BUTTON_CHARACTERS_ACHIEVEMENTS = "Form_Characters_Achievements";
    //End
    public static readonly string BUTTON_CAPACITY_COLLECT = "Button_Collect";
    /// <summary>
    /// The field says UPGRADE but the object name says Update.
    /// </summary>
    public static readonly string BUTTON_UPGRADE_BOX = "Button_Update_Box";
    public static readonly string BUTTON_FRIENDS_INVITE = "Button_Friends_Invite";
    public static readonly string BUTTON_FRIENDS_LOG_OUT = "Button_Friends_LogOut";
    public static readonly string BUTTON_FRIENDS_X = "Button_Friends_X";
    public static readonly string BUTTON_RESTORE_PURCHASES = "Button_Restore_Purchases";
    public static readonly string BUTTON_RESTORE_PURCHASES_X = "Button_Restore_Purchases_X";
    /// <summary>
    /// The save and restore purchase buttons are four distinct names, with an OK and an X for each
    /// form.
    /// </summary>
    public static readonly string BUTTON_SAVE_PURCHASES_OK = "Button_Save_Purchases_OK";
    public static readonly string BUTTON_SAVE_PURCHASES_X = "Button_Save_Purchases_X";
    public static readonly string BUTTON_RESTORE_PURCHASES_OK = "Button_Restore_Purchases_OK";
    public static readonly string BUTTON_PURCHASES_PRIVACY_POLICY = "Button_Purchases_Privacy_Policy";
    public static readonly string BUTTON_AVATARS = "Button_Avatars";
    public static readonly string BUTTON_STORY = "Button_Story";
    public static readonly string BUTTON_EXIT_X = "Button_Exit_X";
    public static readonly string BUTTON_EXIT_YES = "Button_Exit_Yes";
    //Level Up Avatar
    public static readonly string BUTTON_FB_SHARE = "Button_Level_Up_Share";
    //End
    //****//
    //Buy Buttons
    //Diamonds
    public static readonly string BUY_DIAMONDS_1_99 = "Button_Diamonds_1_99";
    /// <summary>
    /// The DOUBLE_ in this field name is not in its value, which follows the same Button_Diamonds_
    /// pattern as its neighbours.
    /// </summary>
    public static readonly string BUY_DOUBLE_DIAMONDS_3_99 = "Button_Diamonds_3_99";
    public static readonly string BUY_DIAMONDS_4_99 = "Button_Diamonds_4_99";
    public static readonly string BUY_DIAMONDS_19_99 = "Button_Diamonds_19_99";
    public static readonly string BUY_DIAMONDS_79_99 = "Button_Diamonds_79_99";
    public static readonly string BUY_DIAMONDS_FREE = "Button_Diamonds_Free";
    //Coins
    public static readonly string BUY_COINS_1_99 = "Button_Coins_1_99";
    /// <summary>
    /// The coins list does the same: the DOUBLE_ field maps to a plain Button_Coins_ name.
    /// </summary>
    public static readonly string BUY_DOUBLE_COINS_3_99 = "Button_Coins_3_99";
    public static readonly string BUY_COINS_4_99 = "Button_Coins_4_99";
    public static readonly string BUY_COINS_19_99 = "Button_Coins_19_99";
    public static readonly string BUY_COINS_79_99 = "Button_Coins_79_99";
    /// <summary>
    /// After this come the Egg object name and ANIMATIONS; readonly on the array fixes which array
    /// the field points to, while its four entries can still be assigned.
    /// </summary>
    public static readonly string BUY_COINS_FREE = "Button_Coins_Free";
    //End
    //****//
    //Egg
    public static readonly string EGG = "Egg";
    //End
    //End

    public static readonly string[] ANIMATIONS = { "jump_basic", "jump_float", "hurt_hit", "walk_skip" };
}
