/*
 * Handles a tap on one avatar entry in a scroller. The entry's own GameObject name is compared
 * with the display names below; on a match, the avatar is made current through Main and the price
 * text is refreshed. Each matched entry passes Main.CurrentAvatar an index from 0 to 20 in
 * declaration order, its display name, its SELECT_ number and a leaderboard key string, then
 * passes ComponentsFormAvatar a price and a currency type. A menu click sound follows in every
 * case. Main is looked up in Start, so OnSelected must not be called before it.
 */
using UnityEngine;

public class ScrollerItemSelected : MonoBehaviour
{
    /// <summary>
    /// Display names that must equal the scroller item's GameObject name exactly, because
    /// string.Equals compares case-sensitively and ordinally; renaming either side silently stops
    /// the match. The same strings are passed to CurrentAvatar as the name.
    /// </summary>
    public static readonly string CHICKEN = "CHICKEN";
    public static readonly string BEAR_NINJA = "BEAR NINJA";
    public static readonly string BEAR_ZOMBIE = "ZOMBIE";
    public static readonly string PENGUIN_BOY = "PENGUIN BOY";
    public static readonly string OWL = "OWL";
    public static readonly string PENGUIN_UGLY = "PENGUIN";
    public static readonly string MONKEY = "MONKEY";
    public static readonly string BEAR_STUDENT = "BEAR STUDENT";
    public static readonly string RHINO = "RHINO";
    public static readonly string FOX = "FOX";
    public static readonly string TIGER = "TIGER";
    public static readonly string BEAVER = "BEAVER";
    public static readonly string SKUNK = "SKUNK";
    public static readonly string LION = "LION";
    public static readonly string POLAR_BEAR = "POLAR BEAR";
    public static readonly string CROCODILE = "CROCODILE";
    public static readonly string BUNNY = "BUNNY";
    public static readonly string BULL = "BULL";
    public static readonly string KITTY = "KITTY";
    public static readonly string PENGUIN_LADY = "LADY PENGUIN";
    public static readonly string TURTLE = "TURTLE";

    /// <summary>
    /// A second number per avatar, separate from the 0 to 20 index passed first to CurrentAvatar.
    /// For example, CHICKEN has index 0 but SELECT_CHICKEN 20, and RHINO has index 8 but
    /// SELECT_RHINO 1.
    /// </summary>
    public static readonly int SELECT_CHICKEN = 20;
    public static readonly int SELECT_BEAR_NINJA = 19;
    public static readonly int SELECT_BEAR_ZOMBIE = 18;
    public static readonly int SELECT_PENGUIN_BOY = 6;
    public static readonly int SELECT_OWL = 7;
    public static readonly int SELECT_PENGUIN_UGLY = 4;
    public static readonly int SELECT_MONKEY = 10;
    public static readonly int SELECT_BEAR_STUDENT = 2;
    public static readonly int SELECT_RHINO = 1;
    public static readonly int SELECT_FOX = 12;
    public static readonly int SELECT_TIGER = 11;
    public static readonly int SELECT_BEAVER = 16;
    public static readonly int SELECT_SKUNK = 17;
    public static readonly int SELECT_LION = 8;
    public static readonly int SELECT_POLAR_BEAR = 3;
    public static readonly int SELECT_CROCODILE = 13;
    public static readonly int SELECT_BUNNY = 14;
    public static readonly int SELECT_BULL = 15;
    public static readonly int SELECT_KITTY = 9;
    public static readonly int SELECT_PENGUIN_LADY = 5;
    public static readonly int SELECT_TURTLE;

    /// <summary>
    /// Filled in Start from the main camera's Main component and null until then.
    /// </summary>
    private Main main = null;
    public void Start ()
    {
        main = GameObject.Find (MainPrefs.MAIN_CAMERA).GetComponent<Main> ();
    }

	/// <summary>
	/// These are independent if blocks rather than else-if, but all the names differ, so at most
	/// one block runs for a given item.
	/// </summary>
	public void OnSelected() 
	{    
		if (this.name.Equals(CHICKEN))
		{
			// The fourth argument is a literal string made of LEADERBOARD_ID_ plus the constant's
			// name; keep that pattern when adding an avatar.
			main.CurrentAvatar (0, CHICKEN, SELECT_CHICKEN, "LEADERBOARD_ID_CHICKEN");
			// LastSelectedAvatar is read after CurrentAvatar returns, so it holds whatever that
			// call left in it. CHICKEN is the only entry priced with TYPE_FREE.
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_CHICKEN,
				ComponentsFormAvatar.TYPE_FREE, main.selectAvatar.LastSelectedAvatar);			
		}
		if (this.name.Equals(BEAR_NINJA))
		{
			main.CurrentAvatar (1, BEAR_NINJA, SELECT_BEAR_NINJA, "LEADERBOARD_ID_BEAR_NINJA");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_BEAR_NINJA,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals(BEAR_ZOMBIE))
		{ 
			// The constant is BEAR_ZOMBIE, but the display name to match is just ZOMBIE.
			main.CurrentAvatar (2, BEAR_ZOMBIE, SELECT_BEAR_ZOMBIE, "LEADERBOARD_ID_BEAR_ZOMBIE");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_BEAR_ZOMBIE,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals(PENGUIN_BOY))
		{
			main.CurrentAvatar (3, PENGUIN_BOY, SELECT_PENGUIN_BOY, "LEADERBOARD_ID_PENGUIN_BOY");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_PENGUIN_BOY,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals(OWL))
		{ 
			main.CurrentAvatar (4, OWL, SELECT_OWL, "LEADERBOARD_ID_OWL");
			// OWL, BUNNY and TURTLE are the entries priced in diamonds.
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_OWL,
				ComponentsFormAvatar.TYPE_DIAMONDS, main.selectAvatar.LastSelectedAvatar);
		}
		// The constant is PENGUIN_UGLY, but the GameObject name to match is PENGUIN; the
		// leaderboard key keeps PENGUIN_UGLY.
		if (this.name.Equals(PENGUIN_UGLY))
		{
			main.CurrentAvatar (5, PENGUIN_UGLY, SELECT_PENGUIN_UGLY, "LEADERBOARD_ID_PENGUIN_UGLY");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_PENGUIN_UGLY,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals(MONKEY))
		{
			main.CurrentAvatar (6, MONKEY, SELECT_MONKEY, "LEADERBOARD_ID_MONKEY");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_MONKEY,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals(BEAR_STUDENT))
		{
			main.CurrentAvatar (7, BEAR_STUDENT, SELECT_BEAR_STUDENT, "LEADERBOARD_ID_BEAR_STUDENT");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_BEAR_STUDENT,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals(RHINO)) 
		{
			main.CurrentAvatar (8, RHINO, SELECT_RHINO, "LEADERBOARD_ID_RHINO");
			// RHINO, FOX, TIGER, SKUNK, LION, CROCODILE and BULL use TYPE_PAID instead of coins or
			// diamonds.
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_RHINO,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (FOX))
		{
			main.CurrentAvatar (9, FOX, SELECT_FOX, "LEADERBOARD_ID_FOX");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_FOX,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (TIGER))
		{
			main.CurrentAvatar (10, TIGER, SELECT_TIGER, "LEADERBOARD_ID_TIGER");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_TIGER,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (BEAVER))
		{
			main.CurrentAvatar (11, BEAVER, SELECT_BEAVER, "LEADERBOARD_ID_BEAVER");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_BEAVER,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (SKUNK))
		{
			main.CurrentAvatar (12, SKUNK, SELECT_SKUNK, "LEADERBOARD_ID_SKUNK");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_SKUNK,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (LION))
		{
			main.CurrentAvatar (13, LION, SELECT_LION, "LEADERBOARD_ID_LION");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_LION,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (POLAR_BEAR))
		{
			main.CurrentAvatar (14, POLAR_BEAR, SELECT_POLAR_BEAR, "LEADERBOARD_ID_POLAR_BEAR");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_POLAR_BEAR,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (CROCODILE))
		{
			main.CurrentAvatar (15, CROCODILE, SELECT_CROCODILE, "LEADERBOARD_ID_CROCODILE");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_CROCODILE,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (BUNNY))
		{
			main.CurrentAvatar (16, BUNNY, SELECT_BUNNY, "LEADERBOARD_ID_BUNNY");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_BUNNY,
				ComponentsFormAvatar.TYPE_DIAMONDS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (BULL))
		{
			main.CurrentAvatar (17, BULL, SELECT_BULL, "LEADERBOARD_ID_BULL");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_BULL,
				ComponentsFormAvatar.TYPE_PAID, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (KITTY))
		{
			main.CurrentAvatar (18, KITTY, SELECT_KITTY, "LEADERBOARD_ID_KITTY");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_KITTY,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (PENGUIN_LADY))
		{
			// The display name is LADY PENGUIN, with the word order reversed from the constant
			// PENGUIN_LADY.
			main.CurrentAvatar (19, PENGUIN_LADY, SELECT_PENGUIN_LADY, "LEADERBOARD_ID_PENGUIN_LADY");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_PENGUIN_LADY,
				ComponentsFormAvatar.TYPE_COINS, main.selectAvatar.LastSelectedAvatar);
		}
		if (this.name.Equals (TURTLE))
		{
			main.CurrentAvatar (20, TURTLE, SELECT_TURTLE, "LEADERBOARD_ID_TURTLE");
			main.componentsFormAvatar.UpdateTextAvatarPrice(ComponentsFormAvatar.PRICE_TURTLE,
				ComponentsFormAvatar.TYPE_DIAMONDS, main.selectAvatar.LastSelectedAvatar);
		}
		// This call sits outside the if blocks, so an item whose name matches none of them still
		// plays the click without changing the avatar.
		main.GetSounds().Play(Sounds.MENU_CLICK);
	}
}
