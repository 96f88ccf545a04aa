/*
 * Writes the player's counters, double-click stocks, x2 timer seconds and statistics to
 * PlayerPrefs and flushes them. This happens when the app is paused, or through
 * PrepareForApplicationQuit, which saves and then quits a second later. Main is found on the main
 * camera in Awake, so no save may run before that.
 */
using UnityEngine;
using System.Collections;

public class SaveGameProgress : MonoBehaviour {

	Main main;
	void Awake () {
		main = GameObject.Find(MainPrefs.MAIN_CAMERA).GetComponent<Main>();
	}
	private void SaveProgress() 
	{
		PlayerPrefs.SetInt(MainPrefs.PREFS_COINS, main.player.Coins); 
		PlayerPrefs.SetInt(MainPrefs.PREFS_DIAMONDS, main.player.Diamonds);
		PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_CLICK_10_SECONDS, main.player.DoubleClick10s); 
		PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_CLICK_30_SECONDS, main.player.DoubleClick30s);
		PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_CLICK_1_MINUTE, main.player.DoubleClick1m); 
		PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_CLICK_1_HOUR, main.player.DoubleClick1h);
		PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_CLICK_12_HOURS, main.player.DoubleClick12h);
		PlayerPrefs.SetInt(MainPrefs.PREFS_X2_CLICK_SECONDS, main.GetX2Timer().GetSeconds());
		PlayerPrefs.SetInt(MainPrefs.PREFS_STATISTICS_ALL_CLICKS_COUNT, main.player.StatisticsAllClicksCount);
		main.componentsFormStatistics.WhenUserExitSaveLoginTime();
		PlayerPrefs.SetInt(MainPrefs.PREFS_STATISTICS_ALL_COINS_COUNT, main.player.StatisticsAllCoinsCount);
		PlayerPrefs.SetInt(MainPrefs.PREFS_STATISTICS_ALL_DIAMONDS_COUNT, main.player.StatisticsAllDiamondsCount);
		// The level and XP keys are prefixes held by selectAvatar, so each avatar keeps its own
		// level and XP under its own keys.
		if (!main.isFormAvatarsOpened) { // если форма с выбором аватаров закрыта (сейчас тут игрок)
			PlayerPrefs.SetInt (main.selectAvatar.LevelPrefix, main.player.Level);
			PlayerPrefs.SetInt (main.selectAvatar.XPPrefix, main.player.XP);
		}
		PlayerPrefs.Save();
	}

	public void PrepareForApplicationQuit() {
		StartCoroutine (WaitSaveAndExit ());
	}

	private IEnumerator WaitSaveAndExit() {
		main.HideAllForms (); // скрываем все формы
		SaveProgress();
		// WaitForSeconds counts scaled game time, so the quit comes once one second of game time
		// has passed after the save.
		yield return new WaitForSeconds (1f);
		Application.Quit();
	}

	void OnApplicationQuit() { 
	}
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) 
		{ SaveProgress(); }
	}
}
