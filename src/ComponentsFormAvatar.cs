/*
 * Decides what the avatar shop's price label and buy button show for the item currently selected
 * in a scroller. Start loads one ownership flag per avatar from PlayerPrefs, treats the chicken as
 * always owned, and needs a Main component on the same GameObject. UpdateTextAvatarPrice first
 * matches the selected index against each avatar's flag and shows SELECT for an owned one.
 * Otherwise it formats the given price by its type and compares it with the player's coins or
 * diamonds from Main to pick the enabled or disabled button texture. Start must have run before
 * the first update.
 */
using UnityEngine;

public class ComponentsFormAvatar : MonoBehaviour {

	/// <summary>
	/// Prices are in the unit set by the type passed to UpdateTextAvatarPrice. A price equal to
	/// PRICE_CHICKEN (0) is shown as FREE whatever that type is.
	/// </summary>
	public static readonly double PRICE_CHICKEN = 0f;
	public static readonly double PRICE_BEAR_NINJA = 6000f;
	public static readonly double PRICE_BEAR_ZOMBIE = 14000f;
	public static readonly double PRICE_PENGUIN_BOY = 2500f;
	public static readonly double PRICE_OWL = 1500f;
	public static readonly double PRICE_PENGUIN_UGLY = 2900f;
	public static readonly double PRICE_MONKEY = 3500f;
	public static readonly double PRICE_BEAR_STUDENT = 3000f;
	public static readonly double PRICE_RHINO = 3.99;
	public static readonly double PRICE_FOX = 2.99;
	public static readonly double PRICE_TIGER = 1.99;
	public static readonly double PRICE_BEAVER = 12000f;
	public static readonly double PRICE_SKUNK = 4.99;
	public static readonly double PRICE_LION = 1.99;
	public static readonly double PRICE_POLAR_BEAR = 11000f;
	public static readonly double PRICE_CROCODILE = 7.99;
	public static readonly double PRICE_BUNNY = 2500f;
	public static readonly double PRICE_BULL = 2.99;
	public static readonly double PRICE_KITTY = 2000f;
	public static readonly double PRICE_PENGUIN_LADY = 2500f;
	public static readonly double PRICE_TURTLE = 300f;

	/// <summary>
	/// These are compared against the type argument. TYPE_FREE has no branch of its own, so a free
	/// item only reads FREE through a zero price.
	/// </summary>
	public static readonly int TYPE_FREE = 0;
	public static readonly int TYPE_COINS = 1;
	public static readonly int TYPE_DIAMONDS = 2;
	public static readonly int TYPE_PAID = 3;

	/// <summary>
	/// Ownership flags: only the value 1 counts as owned in CheckIfItemIsBought, and the
	/// PlayerPrefs default of 0 leaves an avatar unowned.
	/// </summary>
	public int prefChicken;
	public int prefBearNinja;
	public int prefBearZombie;
	public int prefPenguinBoy;
	public int prefOwl;
	public int prefPenguinUgly;
	public int prefMonkey;
	public int prefBearStudent;
	public int prefRhino;
	public int prefFox;
	public int prefTiger;
	public int prefBeaver;
	public int prefSkunk;
	public int prefLion;
	public int prefPolarBear;
	public int prefCrocodile;
	public int prefBunny;
	public int prefBull;
	public int prefKitty;
	public int prefPenguinLady;
	public int prefTurtle;

	public Texture2D textureButtonSelected;
	public Texture2D textureButtonFree;
	public Texture2D textureButtonCoins;
	public Texture2D textureButtonCoinsDisable;
	public Texture2D textureButtonDiamonds;
	public Texture2D textureButtonDiamondsDisable;

	public TextMesh textPrice;

	public Renderer rendererButton;

	private Main main;

	private void Start () {
		main = GetComponent<Main>();

		// The chicken is set directly instead of read from PlayerPrefs, so it always reads as
		// owned.
		prefChicken = 1;
		prefBearNinja = PlayerPrefs.GetInt (MainPrefs.PREF_BEAR_NINJA_BOUGHT, 0);
		prefBearZombie = PlayerPrefs.GetInt (MainPrefs.PREF_BEAR_ZOMBIE_BOUGHT, 0);
		prefPenguinBoy = PlayerPrefs.GetInt (MainPrefs.PREF_PENGUIN_BOY_BOUGHT, 0);
		prefOwl = PlayerPrefs.GetInt (MainPrefs.PREF_OWL_BOUGHT, 0);
		prefPenguinUgly = PlayerPrefs.GetInt (MainPrefs.PREF_PENGUIN_UGLY_BOUGHT, 0);
		prefMonkey = PlayerPrefs.GetInt (MainPrefs.PREF_MONKEY_BOUGHT, 0);
		prefBearStudent = PlayerPrefs.GetInt (MainPrefs.PREF_BEAR_STUDENT_BOUGHT, 0);
		prefRhino = PlayerPrefs.GetInt (MainPrefs.PREF_RHINO_BOUGHT, 0);
		prefFox = PlayerPrefs.GetInt (MainPrefs.PREF_FOX_BROWN_BOUGHT, 0);
		prefTiger = PlayerPrefs.GetInt (MainPrefs.PREF_TIGER_BOUGHT, 0);
		prefBeaver = PlayerPrefs.GetInt (MainPrefs.PREF_BEAVER_BOUGHT, 0);
		prefSkunk = PlayerPrefs.GetInt (MainPrefs.PREF_SKUNK_BOUGHT, 0);
		prefLion = PlayerPrefs.GetInt (MainPrefs.PREF_LION_BOUGHT, 0);
		prefPolarBear = PlayerPrefs.GetInt (MainPrefs.PREF_BEAR_WHITE_BOUGHT, 0);
		prefCrocodile = PlayerPrefs.GetInt (MainPrefs.PREF_CROCODILE_BOUGHT, 0);
		prefBunny = PlayerPrefs.GetInt (MainPrefs.PREF_BUNNY_BOUGHT, 0);
		prefBull = PlayerPrefs.GetInt (MainPrefs.PREF_BULL_BOUGHT, 0);
		prefKitty = PlayerPrefs.GetInt (MainPrefs.PREF_KITTY_BOUGHT, 0);
		prefPenguinLady = PlayerPrefs.GetInt (MainPrefs.PREF_PENGUIN_LADY_BOUGHT, 0);
		prefTurtle = PlayerPrefs.GetInt (MainPrefs.PREF_TURTLE_BOUGHT, 0);
	}

	/// <summary>
	/// Returns true only when the selected index equals this avatar's index and its flag is exactly
	/// 1. In that case it has already set the label to SELECT and the free texture, so the caller
	/// must stop there.
	/// </summary>
	private bool CheckIfItemIsBought(int currentSelectIndex, int scrollerIndex, int pref){
		if (currentSelectIndex == scrollerIndex && pref == 1) {
			textPrice.text = ("SELECT");
			rendererButton.material.mainTexture = textureButtonFree;
			return true;
		}
		return false;
	}

	public void UpdateTextAvatarPrice(double price, int type, int currentSelectIndex){
		// The chain stops at the first owned avatar whose index matches the selection. When none
		// matches, the price branches below run instead.
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_CHICKEN, prefChicken)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_BEAR_NINJA, prefBearNinja)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_BEAR_ZOMBIE, prefBearZombie)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_PENGUIN_BOY, prefPenguinBoy)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_OWL, prefOwl)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_PENGUIN_UGLY, prefPenguinUgly)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_MONKEY, prefMonkey)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_BEAR_STUDENT, prefBearStudent)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_RHINO, prefRhino)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_FOX, prefFox)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_TIGER, prefTiger)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_BEAVER, prefBeaver)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_SKUNK, prefSkunk)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_LION, prefLion)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_POLAR_BEAR, prefPolarBear)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_CROCODILE, prefCrocodile)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_BUNNY, prefBunny)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_BULL, prefBull)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_KITTY, prefKitty)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_PENGUIN_LADY, prefPenguinLady)) {
			return;
		}
		if (CheckIfItemIsBought (currentSelectIndex, ScrollerItemSelected.SELECT_TURTLE, prefTurtle)) {
			return;
		}

		// The comparison with 0 is exact, so only a price of exactly zero takes the FREE branch,
		// before the type is looked at.
		if (price == PRICE_CHICKEN) {
			textPrice.text = ("FREE");
			rendererButton.material.mainTexture = textureButtonFree;
		} else if (type == TYPE_PAID) {
			textPrice.text = (price + " USD");
			rendererButton.material.mainTexture = textureButtonFree;
		} else if ((price.ToString().Length == 5) &&
			(type == TYPE_COINS)) {
			// Five-character prices get one more leading space than shorter ones. 12000 prints as
			// "12000" and gets three spaces, while 6000 prints as "6000" and gets two.
			textPrice.text = ("   " + price);
			// A balance exactly equal to the price can buy, as in Main, so it shows the enabled
			// texture.
			if (main.player.Coins < price) {
				rendererButton.material.mainTexture = textureButtonCoinsDisable;
			} else {
				rendererButton.material.mainTexture = textureButtonCoins;
			}
		} else if (type == TYPE_COINS) {
			// Other coin prices keep two leading spaces, with the same balance check as the
			// five-character branch.
			textPrice.text = ("  " + price);
			if (main.player.Coins < price) {
				rendererButton.material.mainTexture = textureButtonCoinsDisable;
			} else {
				rendererButton.material.mainTexture = textureButtonCoins;
			}
		} else if (type == TYPE_DIAMONDS) {
			textPrice.text = ("  " + price);
			// Diamond prices are checked against the player's diamonds, and an equal balance again
			// shows the enabled texture.
			if (main.player.Diamonds < price) {
				rendererButton.material.mainTexture = textureButtonDiamondsDisable;
			} else {
				rendererButton.material.mainTexture = textureButtonDiamonds;
			}
		}
	}
}
