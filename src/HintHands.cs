/*
 * Drives a chain of one-time tutorial hints whose dismissal is remembered in PlayerPrefs flags,
 * where 0 means not yet dismissed and 1 means dismissed. Each Hide method acts only if its hint is
 * showing, saves its flag, and in two cases offers the next hint: dismissing the egg hint offers
 * the store hint, and dismissing the buy hint offers the power-ups hint. Start hides every hint
 * first, so only hints whose conditions still hold come back on.
 */
using UnityEngine;

public class HintHands : MonoBehaviour
{
    public static readonly int HINT_HAND_EGG = 0;
    public static readonly int HINT_STORE = 1;
    public static readonly int HINT_BUY_POWER_UPS_1_MIN = 2;
    public static readonly int HINT_POWER_UPS = 3;
    public static readonly int HINT_USE_POWER_UPS_1_MIN = 4;

    /// <summary>
    /// Indexed by the HINT_ constants, so the element order set in the Inspector must match them;
    /// HideHint takes such an index and saves no flag.
    /// </summary>
    public GameObject[] hints;

    private void Start()
    {
        HideAllHints();

        // Start never shows the egg hint itself, but these calls restore a returning player's
        // place in the chain: for example, egg flag 1 with store flag 0 shows the store hint.
        ShowHintStore();
        ShowHintPowerUps();
    }

    private void HideAllHints()
	{
        for(int i = 0; i < hints.Length; i++)
		{
            hints[i].SetActive(false);
        }
	}

    public void HideHint(int hint)
	{
        hints[hint].SetActive(false);
	}

    public void ShowHintHandEgg()
	{
        int handEgg = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_HAND_EGG, 0);

        if (handEgg == 0)
		{
            hints[HINT_HAND_EGG].SetActive(true);
        }
	}

    public void HideHintEgg()
	{
        // The activeSelf check means the flag is saved, and the store hint offered, only when the
        // egg hint was actually on screen.
        if (hints[HINT_HAND_EGG].activeSelf)
		{
            PlayerPrefs.SetInt(MainPrefs.PREFS_HINT_HAND_EGG, 1);
            hints[HINT_HAND_EGG].SetActive(false);

            ShowHintStore();
        }
    }

    private void ShowHintStore()
	{
        int handEgg = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_HAND_EGG, 0);
        int store = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_HAND_STORE, 0);

        if (handEgg == 1 && store == 0)
		{
            hints[HINT_STORE].SetActive(true);
        }
	}

    public void HideHintStore()
	{
        if (hints[HINT_STORE].activeSelf)
		{
            PlayerPrefs.SetInt(MainPrefs.PREFS_HINT_HAND_STORE, 1);
            hints[HINT_STORE].SetActive(false);
        }
	}

    public void ShowHintBuyPowerUps1Min(GameObject form)
    {
        int hintBuyPowerUps1Min = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_HAND_BUY_POWER_UPS_1_MIN, 0);

        // Shown only while the given form is active and this hint's own flag is still 0,
        // regardless of the egg or store flags.
        if (form.activeSelf && hintBuyPowerUps1Min == 0)
        {
            hints[HINT_BUY_POWER_UPS_1_MIN].SetActive(true);
        }
    }

    public void HideHintBuyPowerUps1Min()
    {
        if (hints[HINT_BUY_POWER_UPS_1_MIN].activeSelf)
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_HINT_HAND_BUY_POWER_UPS_1_MIN, 1);
            hints[HINT_BUY_POWER_UPS_1_MIN].SetActive(false);

            // The power-ups hint follows only if the egg and store flags are both already 1.
            ShowHintPowerUps();
        }
    }

    private void ShowHintPowerUps()
	{
        int handEgg = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_HAND_EGG, 0);
        int store = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_HAND_STORE, 0);
        int powerUps = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_POWER_UPS, 0);

        if (handEgg == 1 && store == 1 && powerUps == 0)
        {
            hints[HINT_POWER_UPS].SetActive(true);
        }
    }

    public void HideHintPowerUps()
	{
        if (hints[HINT_POWER_UPS].activeSelf)
		{
            PlayerPrefs.SetInt(MainPrefs.PREFS_HINT_POWER_UPS, 1);
            hints[HINT_POWER_UPS].SetActive(false);
        }
    }

    public void ShowHintPowerUps1Min(GameObject form)
    {
        int hintPowerUps1Min = PlayerPrefs.GetInt(MainPrefs.PREFS_HINT_POWER_UPS_1_MIN, 0);

        if (form.activeSelf && hintPowerUps1Min == 0)
        {
            hints[HINT_USE_POWER_UPS_1_MIN].SetActive(true);
        }
    }

    public void HideHintPowerUps1Min()
    {
        if (hints[HINT_USE_POWER_UPS_1_MIN].activeSelf)
        {
            PlayerPrefs.SetInt(MainPrefs.PREFS_HINT_POWER_UPS_1_MIN, 1);
            hints[HINT_USE_POWER_UPS_1_MIN].SetActive(false);
        }
    }
}
