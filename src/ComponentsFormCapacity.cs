/*
 * Builds up clicks over time in a box that the player collects through a form. The first time
 * Start runs, it records the current time as the last collection. It then asks Main to show the
 * capacity form once more than 10 clicks have built up. UpdateFormText works out the amount, caps
 * it at the box capacity and stores it. CollectClicks pays out that stored amount and resets the
 * timestamp, so UpdateFormText has to run first.
 */
using UnityEngine;
using System;
using TMPro;

public class ComponentsFormCapacity : MonoBehaviour {

	public static readonly int MAX_CAPACITY_FIRST_TIME = 100;
	public static readonly int ONE_MINUTE_CLICKS_FIRST_TIME = 1;

	private const int MAX_DAYS_BONUS = 16;

	public GameObject prefabClicks;

	public TextMeshPro textClicksCollect;
	public TextMeshPro textMaxCapacity;

	private DateTime now;

	private Main main;

	/// <summary>
	/// Set only by UpdateFormText, and CollectClicks pays out whatever it last held.
	/// </summary>
	private int allClicksInTheBox;

	private void Start () {
		main = GetComponent<Main>();

		now = DateTime.Now;

		int firstTimeAllClicksAreInTheBox = PlayerPrefs.GetInt (
			MainPrefs.PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX_FIRST_TIME, 0);
		if (firstTimeAllClicksAreInTheBox == 0) {
			PlayerPrefs.SetInt (
				MainPrefs.PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX_FIRST_TIME, 1);
			PlayerPrefs.SetString(MainPrefs.PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX, now.ToString());
			PlayerPrefs.Save ();
		}

		OpenBoxForm ();
	}

	private void OpenBoxForm(){
		if (CalculateAllClicksInTheBox () > 10) {
			main.ShowForm (Main.FORM_CAPACITY);
		}
	}

	public void CollectClicks(){
		PlayerPrefs.SetString(MainPrefs.PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX, DateTime.Now.ToString());
		PlayerPrefs.Save ();
		prefabClicks.GetComponent<TextMeshPro> ().text = textClicksCollect.text;
		Instantiate (prefabClicks);
		main.HideAllForms ();
		main.IncreaseXPCollectBoxClicks (allClicksInTheBox);
	}

	private void UpdateTextClicksCollect(string text){
		textClicksCollect.text = text;
	}

	private void UpdateTextMaxCapacity(string text){
		textMaxCapacity.text = text;
	}

	private int CalculateAllClicksInTheBox(){
		int cpm = main.player.ClickPerMinute;
		string strDateTime = PlayerPrefs.GetString(
			MainPrefs.PREFS_DATE_TIME_ALL_CLICKS_IN_THE_BOX, now.ToString());
		DateTime dtLastCollect = DateTime.Parse(strDateTime);
		TimeSpan ts = DateTime.Now.Subtract(dtLastCollect);
		// Minutes are truncated before multiplying, so 2.9 minutes at 5 clicks per minute gives 2
		// × 5 = 10.
		return (int)ts.TotalMinutes * cpm;
	}

	public void UpdateFormText(){
		int capacity = main.player.BoxCapacity;
		allClicksInTheBox = CalculateAllClicksInTheBox ();

		// The form never offers more than the box holds, but OpenBoxForm compares the uncapped
		// total with 10.
		if (allClicksInTheBox > capacity) {
			allClicksInTheBox = capacity;
		}
		UpdateTextClicksCollect ("+ " + allClicksInTheBox + " CLICKS");
		if (capacity == ComponentsFormStore.CAPACITY_3000_CLICKS) {
			UpdateTextMaxCapacity ("YOUR MAX CALACITY IS " + capacity + " CLICKS");
		} else {
			UpdateTextMaxCapacity (
			"YOUR MAX CALACITY IS " + capacity + " CLICKS\nUPGRADE YOUR BOX TO COLLECT MORE");
		}
	}

}
