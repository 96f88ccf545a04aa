/*
 * Runs a three-tab in-game store whose purchases are paid from main.player.Coins. Tab 1 sells
 * stackable timed double-click charges and a one-off permanent double-click flag, tab 2 sells
 * click-per-minute tiers, and tab 3 sells box capacity tiers. Owned tiers are kept in PlayerPrefs
 * as 0/1 flags. The Update methods reread those flags to rebuild button visibility and textures,
 * so each tier after the first appears only once the tier before it is owned. A purchase changes
 * the player, plays a sound, saves any prefs it wrote, then refreshes its tab and the coin
 * display.
 */
using UnityEngine;

public class ComponentsFormStore : MonoBehaviour {

	/// <summary>
	/// Tab indices for ShowTab; each one indexes rendererTabs and objTabList in parallel.
	/// </summary>
	public static readonly int TAB_1_X2_CLICK = 0;
	public static readonly int TAB_2_CLICK_PER_MINUTE = 1;
	public static readonly int TAB_3_CAPACITY = 2;

	/// <summary>
	/// Coin prices of the timed double-click charges. Tab1X2ClickBuy uses the price sent by the
	/// button to decide which counter to raise, so these values must stay distinct from each other.
	/// </summary>
	public static readonly int COINS_DOUBLE_CLICK_10_SECONDS = 35;
	public static readonly int COINS_DOUBLE_CLICK_30_SECONDS = 100;
	public static readonly int COINS_DOUBLE_CLICK_1_MINUTE = 180;
	public static readonly int COINS_DOUBLE_CLICK_1_HOUR = 1000;
	public static readonly int COINS_DOUBLE_CLICK_12_HOURS = 5000;
	/// <summary>
	/// A price of 0 passes the coin check at any balance and grants a 10-second charge.
	/// </summary>
	public static readonly int COINS_DOUBLE_CLICK_FREE = 0;

	/// <summary>
	/// Tab 2 prices. Tab2ClicksPerMinute matches the passed amount against these to pick the tier,
	/// so every value must be unique.
	/// </summary>
	public static readonly int PRICE_CLICK_PER_MINUTE_2_CLICKS = 200;
	public static readonly int PRICE_CLICK_PER_MINUTE_3_CLICKS = 500;
	public static readonly int PRICE_CLICK_PER_MINUTE_4_CLICKS = 1000;
	public static readonly int PRICE_CLICK_PER_MINUTE_5_CLICKS = 1500;
	public static readonly int PRICE_CLICK_PER_MINUTE_6_CLICKS = 2000;
	public static readonly int PRICE_CLICK_PER_MINUTE_7_CLICKS = 3000;
	public static readonly int PRICE_CLICK_PER_MINUTE_8_CLICKS = 4000;

	/// <summary>
	/// Rate each tier sets on player.ClickPerMinute and under PREFS_CLICK_PER_MINUTE. Buying a tier
	/// replaces the current rate rather than adding to it.
	/// </summary>
	public static readonly int CLICK_PER_MINUTE_2_CLICKS = 2;
	public static readonly int CLICK_PER_MINUTE_3_CLICKS = 3;
	public static readonly int CLICK_PER_MINUTE_4_CLICKS = 4;
	public static readonly int CLICK_PER_MINUTE_5_CLICKS = 5;
	public static readonly int CLICK_PER_MINUTE_6_CLICKS = 6;
	public static readonly int CLICK_PER_MINUTE_7_CLICKS = 7;
	public static readonly int CLICK_PER_MINUTE_8_CLICKS = 8;

	/// <summary>
	/// Tab 3 prices. The number in each name is the capacity bought, not the price:
	/// PRICE_CAPACITY_900_CLICKS costs 1000 coins.
	/// </summary>
	public static readonly int PRICE_CAPACITY_500_CLICKS = 500;
	public static readonly int PRICE_CAPACITY_900_CLICKS = 1000;
	public static readonly int PRICE_CAPACITY_1100_CLICKS = 2000;
	public static readonly int PRICE_CAPACITY_1400_CLICKS = 3000;
	public static readonly int PRICE_CAPACITY_2000_CLICKS = 4500;
	public static readonly int PRICE_CAPACITY_2500_CLICKS = 6000;

	/// <summary>
	/// Capacity written to player.BoxCapacity and PREFS_CAPACITY on purchase. CAPACITY_3000_CLICKS
	/// is granted only by BuyTab3BoxCapacity3000, which has no price constant.
	/// </summary>
	public static readonly int CAPACITY_500_CLICKS = 500;
	public static readonly int CAPACITY_900_CLICKS = 900;
	public static readonly int CAPACITY_1100_CLICKS = 1100;
	public static readonly int CAPACITY_1400_CLICKS = 1400;
	public static readonly int CAPACITY_2000_CLICKS = 2000;
	public static readonly int CAPACITY_2500_CLICKS = 2500;
	public static readonly int CAPACITY_3000_CLICKS = 3000;

	/// <summary>
	/// Shared textures: selected/deselected for tab headers and owned for bought items.
	/// </summary>
	public Texture2D textureTabSelected;
	public Texture2D textureTabDeselected;
	public Texture2D textureButtonOwned;
	/// <summary>
	/// Parallel arrays indexed by tab number; objTabList needs at least as many entries as
	/// rendererTabs.
	/// </summary>
	public Renderer[] rendererTabs;
	public GameObject[] objTabList;

	/// <summary>
	/// Coin enable/disable textures mark priced buttons as affordable or not; the plain enable
	/// texture is used on the buttons with no coin price.
	/// </summary>
	public Texture2D textureButtonCoinsEnable;
	public Texture2D textureButtonCoinsDisable;
	public Texture2D textureButtonEnable;
	public Texture2D textureButtonDisable;

	private Main main;

	// Tab 1 x2 click
	public GameObject textDoubleCoinsForever;
	/// <summary>
	/// Labels showing how many of each timed charge the player holds.
	/// </summary>
	public TextMesh textCountDoubleCoins10sec;
	public TextMesh textCountDoubleCoins30sec;
	public TextMesh textCountDoubleCoins1min;
	public TextMesh textCountDoubleCoins1hour;
	public TextMesh textCountDoubleCoins12hours;
	
	/// <summary>
	/// Tab 1 button renderers; UpdateTab1X2Click swaps their textures by ownership or
	/// affordability.
	/// </summary>
	public Renderer rendererDoubleCoinsForever;
	public Renderer rendererDoubleCoinsFree;
	public Renderer rendererDoubleCoins10sec;
	public Renderer rendererDoubleCoins30sec;
	public Renderer rendererDoubleCoins1min;
	public Renderer rendererDoubleCoins1hour;
	public Renderer rendererDoubleCoins12hours;

	// Tab 2 click in minute
	public GameObject[] objButtonClickPerMinute;
	/// <summary>
	/// Tab 2 per-tier button, price label and panel. Index 0 is the 2-click tier and index 6 the
	/// 8-click tier, matching the CheckTab2ListItem calls.
	/// </summary>
	public GameObject[] objButtonTextClickPerMinute;
	public GameObject[] objPanelClickPerMinute;

	// Tab 3 capacity
	public GameObject[] objButtonCapacityPrice;
	/// <summary>
	/// Tab 3 arrays. Index 0 is the 3000 capacity item, index 1 the 500 tier, and indices 2 to 6
	/// run from 900 up to 2500.
	/// </summary>
	public GameObject[] objButtonTextCapacityPrice;
	public GameObject[] objPanelCapacity;

	void Start () {
		// Cached Main. Every other method dereferences it, so they can only run after Start.
		main = gameObject.GetComponent<Main>();
	}
	
	/// <summary>
	/// Selects one tab and hides all the others. An index outside 0..rendererTabs.Length-1 leaves
	/// every tab deselected and hidden.
	/// </summary>
	public void ShowTab(int tabIndex) {
		for (int i = 0; i < rendererTabs.Length; i++) {
			if (tabIndex == i) {
				rendererTabs[tabIndex].material.mainTexture = textureTabSelected;
				objTabList[tabIndex].SetActive(true);
			} else {
				rendererTabs[i].material.mainTexture = textureTabDeselected;
				objTabList[i].SetActive(false);
			}
		}
	}

	// Tab 1 x 2 Clik

	public void BuyX2ClickForever() {
		// If the permanent flag is already owned, only the menu click plays; nothing is written.
		if (main.player.IsDoubleClick) {
			main.GetSounds().Play(Sounds.MENU_CLICK);
			return;
		}

		main.GetSounds().Play(Sounds.BUY_ITEM);

		// Shows the owned texture and hides the label, the same state UpdateTab1X2Click builds
		// when the flag is set.
		rendererDoubleCoinsForever.material.mainTexture = textureButtonOwned;
		textDoubleCoinsForever.SetActive(false);
		
		main.player.IsDoubleClick = true;
		
		// Stores 1 so the flag is kept across restarts; Save flushes the prefs at once.
		PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_CLICK, 1);
		PlayerPrefs.Save();
		main.HideAllForms();
	}

	/// <summary>
	/// Buys one timed charge. The price also acts as the selector: 180 raises DoubleClick1m and
	/// deducts 180 coins. A price above Coins is rejected with the menu sound before anything
	/// changes.
	/// </summary>
	public void Tab1X2ClickBuy(int coins) {
		if (main.player.Coins < coins) {
			print("Not enough coins...");
			main.GetSounds().Play(Sounds.MENU_CLICK);
			return;
		}
		
		if (coins == COINS_DOUBLE_CLICK_10_SECONDS) {
			main.player.DoubleClick10s++;
		}

		if (coins == COINS_DOUBLE_CLICK_30_SECONDS) {
			main.player.DoubleClick30s++;
		}
		
		if (coins == COINS_DOUBLE_CLICK_1_MINUTE) {
			main.player.DoubleClick1m++;
		}

		if (coins == COINS_DOUBLE_CLICK_1_HOUR) {
			main.player.DoubleClick1h++;
		}

		if (coins == COINS_DOUBLE_CLICK_12_HOURS) {
			main.player.DoubleClick12h++;
		}

		// The free path shares the 10-second counter with the 35-coin path.
		if (coins == COINS_DOUBLE_CLICK_FREE) {
			main.player.DoubleClick10s++;
		}
		
		main.GetSounds().Play(Sounds.BUY_ITEM);
		// Coins are deducted after the counter is raised. Neither Coins nor the charge counters
		// are written to PlayerPrefs here.
		main.player.Coins -= coins;
		// Refreshes the tab so affordability textures match the new balance before the coin
		// display updates.
		UpdateTab1X2Click();
		main.UpdateCoinsGUI();
	}

	/// <summary>
	/// Rebuilds tab 1 from player state: the permanent item, a coin enable/disable texture for each
	/// timed item by comparing Coins to its price, then the counters. With 150 coins the 10 s and
	/// 30 s buttons are enabled and 1 min and above are disabled.
	/// </summary>
	public void UpdateTab1X2Click() {
		if (main.player.IsDoubleClick) {
			rendererDoubleCoinsForever.material.mainTexture = textureButtonOwned;
			textDoubleCoinsForever.SetActive(false);
		} else {
			rendererDoubleCoinsForever.material.mainTexture = textureButtonEnable;
		}
		
		if (main.player.Coins < COINS_DOUBLE_CLICK_10_SECONDS) {
			rendererDoubleCoins10sec.material.mainTexture = textureButtonCoinsDisable;
		} else {
			rendererDoubleCoins10sec.material.mainTexture = textureButtonCoinsEnable;
		}
		
		if (main.player.Coins < COINS_DOUBLE_CLICK_30_SECONDS) {
			rendererDoubleCoins30sec.material.mainTexture = textureButtonCoinsDisable;
		} else {
			rendererDoubleCoins30sec.material.mainTexture = textureButtonCoinsEnable;
		}
		
		if (main.player.Coins < COINS_DOUBLE_CLICK_1_MINUTE) {
			rendererDoubleCoins1min.material.mainTexture = textureButtonCoinsDisable;
		} else {
			rendererDoubleCoins1min.material.mainTexture = textureButtonCoinsEnable;
		}

		if (main.player.Coins < COINS_DOUBLE_CLICK_1_HOUR) {
			rendererDoubleCoins1hour.material.mainTexture = textureButtonCoinsDisable;
		} else {
			rendererDoubleCoins1hour.material.mainTexture = textureButtonCoinsEnable;
		}

		if (main.player.Coins < COINS_DOUBLE_CLICK_12_HOURS) {
			rendererDoubleCoins12hours.material.mainTexture = textureButtonCoinsDisable;
		} else {
			rendererDoubleCoins12hours.material.mainTexture = textureButtonCoinsEnable;
		}
		
		// Counters are shown from the in-memory player values.
		textCountDoubleCoins10sec.text = main.player.DoubleClick10s.ToString();
		textCountDoubleCoins30sec.text = main.player.DoubleClick30s.ToString();
		textCountDoubleCoins1min.text = main.player.DoubleClick1m.ToString();
		textCountDoubleCoins1hour.text = main.player.DoubleClick1h.ToString();
		textCountDoubleCoins12hours.text = main.player.DoubleClick12h.ToString();
	}

	// Tab 2 Clik Per Minute

	public void Tab2ClicksPerMinute(int coins) {
		// Reads the owned flag of every tier (default 0 = not owned) before the coin check.
		int prefClicks2 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_2_CLICKS, 0);
		int prefClicks3 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_3_CLICKS, 0);
		int prefClicks4 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_4_CLICKS, 0);
		int prefClicks5 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_5_CLICKS, 0);
		int prefClicks6 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_6_CLICKS, 0);
		int prefClicks7 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_7_CLICKS, 0);
		int prefClicks8 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_8_CLICKS, 0);

		if (main.player.Coins < coins) {
			main.GetSounds().Play(Sounds.MENU_CLICK);
			print("Not enough coins...");
			return;
		}

		// Owning any tier plays the menu click, and execution continues to the tier checks below.
		// A purchase may therefore follow, with the buy sound as well.
		if (prefClicks2 == 1 || prefClicks3 == 1 || prefClicks4 == 1 || prefClicks5 == 1 || prefClicks6 == 1 || prefClicks7 == 1 || prefClicks8 == 1 ) {
			main.GetSounds().Play(Sounds.MENU_CLICK);
		}

		// A tier is bought only when the price matches and its flag is still 0. An owned tier's
		// price falls through every check and nothing is charged.
		if (coins == PRICE_CLICK_PER_MINUTE_2_CLICKS && prefClicks2 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_2_CLICKS, CLICK_PER_MINUTE_2_CLICKS);
		}

		if (coins == PRICE_CLICK_PER_MINUTE_3_CLICKS && prefClicks3 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_3_CLICKS, CLICK_PER_MINUTE_3_CLICKS);
		}

		if (coins == PRICE_CLICK_PER_MINUTE_4_CLICKS && prefClicks4 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_4_CLICKS, CLICK_PER_MINUTE_4_CLICKS);
		}

		if (coins == PRICE_CLICK_PER_MINUTE_5_CLICKS && prefClicks5 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_5_CLICKS, CLICK_PER_MINUTE_5_CLICKS);
		}

		if (coins == PRICE_CLICK_PER_MINUTE_6_CLICKS && prefClicks6 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_6_CLICKS, CLICK_PER_MINUTE_6_CLICKS);
		}

		if (coins == PRICE_CLICK_PER_MINUTE_7_CLICKS && prefClicks7 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_7_CLICKS, CLICK_PER_MINUTE_7_CLICKS);
		}

		if (coins == PRICE_CLICK_PER_MINUTE_8_CLICKS && prefClicks8 == 0) {
			SaveTab2Item(coins, MainPrefs.PREFS_1_MINUTE_8_CLICKS, CLICK_PER_MINUTE_8_CLICKS);
		}
	}

	/// <summary>
	/// Marks the tier owned and makes its rate current both in prefs and on the player. Save runs
	/// before coins are deducted, then the tab and coin display refresh.
	/// </summary>
	private void SaveTab2Item(int coins, string prefClicks, int prefClickPerMinute) {
		PlayerPrefs.SetInt(prefClicks, 1);
		PlayerPrefs.SetInt(MainPrefs.PREFS_CLICK_PER_MINUTE, prefClickPerMinute);
		main.player.ClickPerMinute = prefClickPerMinute;
		main.GetSounds().Play(Sounds.BUY_ITEM);
		PlayerPrefs.Save();
		main.player.Coins -= coins;
		UpdateTab2ClickPerMinute();
		main.UpdateCoinsGUI();
	}

	/// <summary>
	/// Shows a tier only when the previous tier is owned. If this tier is not owned, it gets a
	/// priced button with an affordability texture; if it is owned, it gets the owned texture with
	/// no label. If the previous tier is not owned, the item stays hidden from
	/// UpdateTab2ClickPerMinute's reset.
	/// </summary>
	private void CheckTab2ListItem(int clickPerMinuteClicks, int clickPerMinuteClicksPrevious, int coins, int itemIndex) {
		if (clickPerMinuteClicks == 0 && clickPerMinuteClicksPrevious == 1) {
			objButtonClickPerMinute[itemIndex].SetActive(true);
			objButtonTextClickPerMinute[itemIndex].SetActive(true);
			objPanelClickPerMinute[itemIndex].SetActive(true);
			if (main.player.Coins < coins) {
				objButtonClickPerMinute[itemIndex].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsDisable;
			} else {
				objButtonClickPerMinute[itemIndex].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsEnable;
			}
		}
		if (clickPerMinuteClicks == 1 && clickPerMinuteClicksPrevious == 1) {
			objButtonClickPerMinute[itemIndex].SetActive(true);
			objButtonTextClickPerMinute[itemIndex].SetActive(false);
			objPanelClickPerMinute[itemIndex].SetActive(true);
			objButtonClickPerMinute[itemIndex].GetComponent<Renderer>().material.mainTexture = textureButtonOwned;
		}		
	}

	/// <summary>
	/// Rebuilds tab 2 as a chain: the 2-click tier always shows, and each later tier shows once the
	/// tier before it is owned. With flags 2=1, 3=1 and 4=0, tiers 2 and 3 show as owned, tier 4 is
	/// priced at 1000, and tiers 5 to 8 stay hidden.
	/// </summary>
	public void UpdateTab2ClickPerMinute() {
		int clickPerMinuteClicks2 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_2_CLICKS, 0);
		int clickPerMinuteClicks3 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_3_CLICKS, 0);
		int clickPerMinuteClicks4 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_4_CLICKS, 0);
		int clickPerMinuteClicks5 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_5_CLICKS, 0);
		int clickPerMinuteClicks6 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_6_CLICKS, 0);
		int clickPerMinuteClicks7 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_7_CLICKS, 0);
		int clickPerMinuteClicks8 = PlayerPrefs.GetInt(MainPrefs.PREFS_1_MINUTE_8_CLICKS, 0);

		// Hides every button and panel first, so a tier whose predecessor is unowned stays hidden.
		// Price labels are set per visible item further down.
		for (int i = 0; i < objButtonClickPerMinute.Length; i++) {
			objButtonClickPerMinute[i].SetActive(false);
			objPanelClickPerMinute[i].SetActive(false);
		}

		if (clickPerMinuteClicks2 == 0) {
			objButtonClickPerMinute[0].SetActive(true);
			objButtonTextClickPerMinute[0].SetActive(true);
			objPanelClickPerMinute[0].SetActive(true);
			if (main.player.Coins < PRICE_CLICK_PER_MINUTE_2_CLICKS) {
				objButtonClickPerMinute[0].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsDisable;
			} else {
				objButtonClickPerMinute[0].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsEnable;
			}
		}

		if (clickPerMinuteClicks2 == 1) {
			objButtonClickPerMinute[0].SetActive(true);
			objButtonTextClickPerMinute[0].SetActive(false);
			objPanelClickPerMinute[0].SetActive(true);
			objButtonClickPerMinute[0].GetComponent<Renderer>().material.mainTexture = textureButtonOwned;
		}

		// Each call passes a tier's flag, the previous tier's flag, its price, and the array slot,
		// which is the click count minus 2.
		CheckTab2ListItem(clickPerMinuteClicks3, clickPerMinuteClicks2, PRICE_CLICK_PER_MINUTE_3_CLICKS, 1);
		CheckTab2ListItem(clickPerMinuteClicks4, clickPerMinuteClicks3, PRICE_CLICK_PER_MINUTE_4_CLICKS, 2);
		CheckTab2ListItem(clickPerMinuteClicks5, clickPerMinuteClicks4, PRICE_CLICK_PER_MINUTE_5_CLICKS, 3);
		CheckTab2ListItem(clickPerMinuteClicks6, clickPerMinuteClicks5, PRICE_CLICK_PER_MINUTE_6_CLICKS, 4);
		CheckTab2ListItem(clickPerMinuteClicks7, clickPerMinuteClicks6, PRICE_CLICK_PER_MINUTE_7_CLICKS, 5);
		CheckTab2ListItem(clickPerMinuteClicks8, clickPerMinuteClicks7, PRICE_CLICK_PER_MINUTE_8_CLICKS, 6);
	}

	// Tab 3 Box Capacity

	public void BuyTab3BoxCapacity3000() {
		// Grants 3000 capacity and also marks every lower tier owned, so UpdateTab3Capacity's
		// chain shows them all as owned. Any later call finds the flag set and only plays the menu
		// click.
		int prefCapacity3000 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_3000_CLICKS, 0);

		if (prefCapacity3000 == 0) {
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_500_CLICKS, 1);
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_900_CLICKS, 1);
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_1100_CLICKS, 1);
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_1400_CLICKS, 1);
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_2000_CLICKS, 1);
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_2500_CLICKS, 1);
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY_3000_CLICKS, 1);
			// Stores the active capacity alongside the flags so it can be restored separately from
			// them.
			PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY, CAPACITY_3000_CLICKS);
			PlayerPrefs.Save();
			
			main.player.BoxCapacity = CAPACITY_3000_CLICKS;
		
			// Sets item 0 to owned directly; the UpdateTab3Capacity call below rebuilds the same
			// state.
			objButtonCapacityPrice[0].SetActive(true);
			objButtonTextCapacityPrice[0].SetActive(false);
			objPanelCapacity[0].SetActive(true);
			objButtonCapacityPrice[0].GetComponent<Renderer>().material.mainTexture = textureButtonOwned;

			main.GetSounds().Play(Sounds.BUY_ITEM);
			UpdateTab3Capacity();
		} else {
			main.GetSounds().Play(Sounds.MENU_CLICK);
		}	
	}

	/// <summary>
	/// Same pattern as Tab2ClicksPerMinute: the price picks the capacity tier, and an already-owned
	/// tier is skipped.
	/// </summary>
	public void Tab3BoxCapacityClick(int coins) {
		int prefCapacity500 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_500_CLICKS, 0);
		int prefCapacity900 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_900_CLICKS, 0);
		int prefCapacity1100 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_1100_CLICKS, 0);
		int prefCapacity1400 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_1400_CLICKS, 0);
		int prefCapacity2000 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_2000_CLICKS, 0);
		int prefCapacity2500 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_2500_CLICKS, 0);

		if (main.player.Coins < coins) {
			print("Not enough coins...");
			main.GetSounds().Play(Sounds.MENU_CLICK);
			return;
		}

		// As in tab 2, owning any tier plays the menu click without stopping the purchase checks
		// below.
		if (prefCapacity500 == 1 || prefCapacity900 == 1 || prefCapacity1100 == 1 || prefCapacity1400 == 1 || prefCapacity2000 == 1 || prefCapacity2500 == 1) {
			main.GetSounds().Play(Sounds.MENU_CLICK);
		}

		if (coins == PRICE_CAPACITY_500_CLICKS && prefCapacity500 == 0) {
			SaveTab3Item(coins, MainPrefs.PREFS_CAPACITY_500_CLICKS, CAPACITY_500_CLICKS);
		}
		
		if (coins == PRICE_CAPACITY_900_CLICKS && prefCapacity900 == 0) {
			SaveTab3Item(coins, MainPrefs.PREFS_CAPACITY_900_CLICKS, CAPACITY_900_CLICKS);
		}

		if (coins == PRICE_CAPACITY_1100_CLICKS && prefCapacity1100 == 0) {
			SaveTab3Item(coins, MainPrefs.PREFS_CAPACITY_1100_CLICKS, CAPACITY_1100_CLICKS);
		}

		if (coins == PRICE_CAPACITY_1400_CLICKS && prefCapacity1400 == 0) {
			SaveTab3Item(coins, MainPrefs.PREFS_CAPACITY_1400_CLICKS, CAPACITY_1400_CLICKS);
		}

		if (coins == PRICE_CAPACITY_2000_CLICKS && prefCapacity2000 == 0) {
			SaveTab3Item(coins, MainPrefs.PREFS_CAPACITY_2000_CLICKS, CAPACITY_2000_CLICKS);
		}
		
		if (coins == PRICE_CAPACITY_2500_CLICKS && prefCapacity2500 == 0) {
			SaveTab3Item(coins, MainPrefs.PREFS_CAPACITY_2500_CLICKS, CAPACITY_2500_CLICKS);
		}
	}

	/// <summary>
	/// Marks the capacity tier owned and makes it the active box capacity in prefs and on the
	/// player. Then it deducts coins and refreshes the tab and coin display.
	/// </summary>
	private void SaveTab3Item(int coins, string prefCapacity, int prefBoxAllClicks) {
		PlayerPrefs.SetInt(prefCapacity, 1);
		PlayerPrefs.SetInt(MainPrefs.PREFS_CAPACITY, prefBoxAllClicks);
		main.player.BoxCapacity = prefBoxAllClicks;
		main.GetSounds().Play(Sounds.BUY_ITEM);
		PlayerPrefs.Save();
		
		main.player.Coins -= coins;
		UpdateTab3Capacity();
		main.UpdateCoinsGUI();
	}

	/// <summary>
	/// Same visibility rule as CheckTab2ListItem, applied to the capacity arrays.
	/// </summary>
	private void CheckTab3ListItem(int boxCapacity, int boxCapacityPrevious, int coins, int itemIndex) {
		if (boxCapacity == 0 && boxCapacityPrevious == 1) {
			objButtonCapacityPrice[itemIndex].SetActive(true);
			objButtonTextCapacityPrice[itemIndex].SetActive(true);
			objPanelCapacity[itemIndex].SetActive(true);
			if (main.player.Coins < coins) {
				objButtonCapacityPrice[itemIndex].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsDisable;
			} else {
				objButtonCapacityPrice[itemIndex].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsEnable;
			}
		}
		if (boxCapacity == 1 && boxCapacityPrevious == 1) {
			objButtonCapacityPrice[itemIndex].SetActive(true);
			objButtonTextCapacityPrice[itemIndex].SetActive(false);
			objPanelCapacity[itemIndex].SetActive(true);
			objButtonCapacityPrice[itemIndex].GetComponent<Renderer>().material.mainTexture = textureButtonOwned;
		}		
	}
	
	/// <summary>
	/// Rebuilds tab 3. Item 0 always shows, either as owned or with the plain enable texture, and
	/// the 500 tier always shows. Each later tier shows once the one before it is owned: with 500
	/// owned and 900 not, slot 2 shows priced at 1000 and slots 3 to 6 stay hidden.
	/// </summary>
	public void UpdateTab3Capacity() {
		int prefCapacity500 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_500_CLICKS, 0);
		int prefCapacity900 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_900_CLICKS, 0);
		int prefCapacity1100 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_1100_CLICKS, 0);
		int prefCapacity1400 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_1400_CLICKS, 0);
		int prefCapacity2000 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_2000_CLICKS, 0);
		int prefCapacity2500 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_2500_CLICKS, 0);
		int prefCapacity3000 = PlayerPrefs.GetInt(MainPrefs.PREFS_CAPACITY_3000_CLICKS, 0);
		
		// Starts at 1, so the 3000 item in slot 0 is not hidden by the reset.
		for (int i = 1; i < objButtonClickPerMinute.Length; i++) {
			objButtonCapacityPrice[i].SetActive(false);
			objButtonTextCapacityPrice[i].SetActive(false);
			objPanelCapacity[i].SetActive(false);
		}

		if (prefCapacity3000 == 1) {
			objButtonCapacityPrice[0].SetActive(true);
			objButtonTextCapacityPrice[0].SetActive(false);
			objPanelCapacity[0].SetActive(true);
			objButtonCapacityPrice[0].GetComponent<Renderer>().material.mainTexture = textureButtonOwned;
		} else if (prefCapacity3000 == 0) {
			objButtonCapacityPrice[0].SetActive(true);
			objButtonTextCapacityPrice[0].SetActive(true);
			objPanelCapacity[0].SetActive(true);
			objButtonCapacityPrice[0].GetComponent<Renderer>().material.mainTexture = textureButtonEnable;
		}

		if (prefCapacity500 == 0) {
			objButtonCapacityPrice[1].SetActive(true);
			objButtonTextCapacityPrice[1].SetActive(true);
			objPanelCapacity[1].SetActive(true);
			if (main.player.Coins < PRICE_CAPACITY_500_CLICKS) {
				objButtonCapacityPrice[1].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsDisable;
			} else {
				objButtonCapacityPrice[1].GetComponent<Renderer>().material.mainTexture = textureButtonCoinsEnable;
			}
		}

		if (prefCapacity500 == 1) {
			objButtonCapacityPrice[1].SetActive(true);
			objButtonTextCapacityPrice[1].SetActive(false);
			objPanelCapacity[1].SetActive(true);
			objButtonCapacityPrice[1].GetComponent<Renderer>().material.mainTexture = textureButtonOwned;
		}

		// Each later tier sits one array slot above its predecessor, starting from slot 2 for 900.
		CheckTab3ListItem(prefCapacity900, prefCapacity500, PRICE_CAPACITY_900_CLICKS, 2);
		CheckTab3ListItem(prefCapacity1100, prefCapacity900, PRICE_CAPACITY_1100_CLICKS, 3);
		CheckTab3ListItem(prefCapacity1400, prefCapacity1100, PRICE_CAPACITY_1400_CLICKS, 4);
		CheckTab3ListItem(prefCapacity2000, prefCapacity1400, PRICE_CAPACITY_2000_CLICKS, 5);
		CheckTab3ListItem(prefCapacity2500, prefCapacity2000, PRICE_CAPACITY_2500_CLICKS, 6);
	}
}
