/*
 * Moves the header widgets (level, coins, diamonds and bonus icon) between two fixed vertical
 * layouts, one used when a banner is shown and one used when it is not. Start looks up the four
 * level transforms by name through GameObject.Find. The coin, diamond and bonus transforms are
 * public fields assigned from outside. UpdateMainGUITransform rewrites only the world Y of each
 * transform and keeps X and Z, so calling it again with the same flag gives the same result.
 */
using UnityEngine;

public class ResizeHeaderComponents : MonoBehaviour
{

	/// <summary>
	/// World Y positions for the layout without a banner. Widgets of the same kind share a value;
	/// for example, the level, coins and diamonds backgrounds all use GUI_Y.
	/// </summary>
	public static readonly float GUI_Y = 2.957f;
	public static readonly float RED_PANEL_Y = 2.713f;
	public static readonly float TEXT_Y = 2.816f;
	public static readonly float TEXT_LEVEL_Y = 2.540f;
	public static readonly float BUTTON_PLUS_Y = 2.782f;
	public static readonly float BUTTON_BONUS_Y = 2.643f;

	/// <summary>
	/// Banner-layout counterparts of the values above, each lower than its non-banner value. For
	/// example, BANNER_GUI_Y 2.670 is 0.287 below GUI_Y 2.957. The drops range from 0.241 for the
	/// level text to 0.287, so the spacing between widgets shifts slightly in this layout.
	/// </summary>
	public static readonly float BANNER_GUI_Y = 2.670f;
	public static readonly float BANNER_RED_PANEL_Y = 2.447f;
	public static readonly float BANNER_TEXT_Y = 2.549f;
	public static readonly float BANNER_TEXT_LEVEL_Y = 2.299f;
	public static readonly float BANNER_BUTTON_PLUS_Y = 2.520f;
	public static readonly float BANNER_BUTTON_BONUS_Y = 2.356f;

	private Transform levelGUI = null, levelGUIText = null, levelRedPanelGUI = null, levelGUIXP = null; 
	public Transform coinsGUI = null, coinsGUIText = null, coinsGUIPlus = null, 
		diamondsGUI = null, diamondsGUIText = null, diamondsGUIPlus = null, bonusIcon = null;

	/// <summary>
	/// GameObject.Find returns null for a name missing from the active scene, and reading
	/// .transform on it then throws. UpdateMainGUITransform uses these four fields, so it must not
	/// run before Start has filled them.
	/// </summary>
	void Start ()
	{
		levelGUI = GameObject.Find (MainPrefs.LEVEL_GUI).transform;
		levelRedPanelGUI = GameObject.Find (MainPrefs.LEVEL_RED_PANEL_GUI).transform;
		levelGUIText = GameObject.Find (MainPrefs.LEVEL_GUI_TEXT).transform;
		levelGUIXP = GameObject.Find (MainPrefs.LEVEL_GUI_TEXT_XP).transform;
	}

	/// <summary>
	/// Example: with bannerShow true, a coins background at (1.2, 2.957, 0) moves to (1.2, 2.670,
	/// 0). The XP text uses TEXT_Y like the coin and diamond counters, while the level number uses
	/// the separate TEXT_LEVEL_Y.
	/// </summary>
	public void UpdateMainGUITransform (bool bannerShow)
	{
		if (!bannerShow) { // если баннер не показан
			levelGUI.transform.position = new Vector3 (levelGUI.transform.position.x, GUI_Y, levelGUI.transform.position.z);
			levelRedPanelGUI.transform.position = new Vector3 (levelRedPanelGUI.transform.position.x, RED_PANEL_Y, levelRedPanelGUI.transform.position.z);
			levelGUIText.transform.position = new Vector3 (levelGUIText.transform.position.x, TEXT_LEVEL_Y, levelGUIText.transform.position.z);
			levelGUIXP.transform.position = new Vector3 (levelGUIXP.transform.position.x, TEXT_Y, levelGUIXP.transform.position.z);

			coinsGUI.transform.position = new Vector3 (coinsGUI.transform.position.x, GUI_Y, coinsGUI.transform.position.z);  
			coinsGUIText.transform.position = new Vector3 (coinsGUIText.transform.position.x, TEXT_Y, coinsGUIText.transform.position.z);
			coinsGUIPlus.transform.position = new Vector3 (coinsGUIPlus.transform.position.x, BUTTON_PLUS_Y, coinsGUIPlus.transform.position.z);

			diamondsGUI.transform.position = new Vector3 (diamondsGUI.transform.position.x, GUI_Y, diamondsGUI.transform.position.z);
			diamondsGUIText.transform.position = new Vector3 (diamondsGUIText.transform.position.x, TEXT_Y, diamondsGUIText.transform.position.z);
			diamondsGUIPlus.transform.position = new Vector3 (diamondsGUIPlus.transform.position.x, BUTTON_PLUS_Y, diamondsGUIPlus.transform.position.z);

			bonusIcon.transform.position = new Vector3 (bonusIcon.transform.position.x, BUTTON_BONUS_Y, bonusIcon.transform.position.z);
		} else {
			levelGUI.transform.position = new Vector3 (levelGUI.transform.position.x, BANNER_GUI_Y, levelGUI.transform.position.z);
			levelRedPanelGUI.transform.position = new Vector3 (levelRedPanelGUI.transform.position.x, BANNER_RED_PANEL_Y, levelRedPanelGUI.transform.position.z);
			levelGUIText.transform.position = new Vector3 (levelGUIText.transform.position.x, BANNER_TEXT_LEVEL_Y, levelGUIText.transform.position.z);
			levelGUIXP.transform.position = new Vector3 (levelGUIXP.transform.position.x, BANNER_TEXT_Y, levelGUIXP.transform.position.z);

			coinsGUI.transform.position = new Vector3 (coinsGUI.transform.position.x, BANNER_GUI_Y, coinsGUI.transform.position.z);  
			coinsGUIText.transform.position = new Vector3 (coinsGUIText.transform.position.x, BANNER_TEXT_Y, coinsGUIText.transform.position.z);
			coinsGUIPlus.transform.position = new Vector3 (coinsGUIPlus.transform.position.x, BANNER_BUTTON_PLUS_Y, coinsGUIPlus.transform.position.z);

			diamondsGUI.transform.position = new Vector3 (diamondsGUI.transform.position.x, BANNER_GUI_Y, diamondsGUI.transform.position.z);
			diamondsGUIText.transform.position = new Vector3 (diamondsGUIText.transform.position.x, BANNER_TEXT_Y, diamondsGUIText.transform.position.z);
			diamondsGUIPlus.transform.position = new Vector3 (diamondsGUIPlus.transform.position.x, BANNER_BUTTON_PLUS_Y, diamondsGUIPlus.transform.position.z);

			bonusIcon.transform.position = new Vector3 (bonusIcon.transform.position.x, BANNER_BUTTON_BONUS_Y, bonusIcon.transform.position.z);
		}
	}
}
