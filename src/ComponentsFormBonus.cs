using UnityEngine;
using System;

/// <summary>
/// Daily login bonus over sixteen consecutive days, evaluated each time the app gains focus;
/// missing a day starts the run over at day 1.
/// </summary>
public class ComponentsFormBonus : MonoBehaviour {

	private const int MAX_DAYS_BONUS = 16;

	public GameObject[] checkboxes;
	public GameObject[] rays;

	private DateTime now;

	private Main main;

	private void OnApplicationFocus(bool focusStatus){
		if (focusStatus) {

			main = GetComponent<Main>();

			// Only the date part is kept, so the day gap is a whole number and the checks for 0
			// and 1 day compare exactly.
			now = DateTime.Now.Date;

			// Get local date for Last collect day: "now" in this case because it's first time
			string strDateTime = PlayerPrefs.GetString(
				MainPrefs.PREFS_LAST_BONUS_DAY_DATE_TIME, now.ToString());
			// Convert it into DateTime
			DateTime dtLastBonusDay = DateTime.Parse(strDateTime);

			// TIME PASSED CALCULATION
			TimeSpan ts = now.Subtract(dtLastBonusDay);

			// The value is read twice; the copy is bumped on a next-day login, or re-read after a
			// reset, while the original decides whether the previous run has finished.
			int totalRewardedDaysOriginal = GetTotalRewardedDays ();
			int totalRewardedDays = GetTotalRewardedDays ();

			// RESET BECASE GET LAST DAY OF REWARDS
			if (totalRewardedDaysOriginal == MAX_DAYS_BONUS){
				
				// After day 16 the run restarts: clearing this flag lets the first-login branch
				// grant day 1 again, and the date is re-read so the gap becomes 0.
				PlayerPrefs.SetInt (MainPrefs.PREFS_FIRST_BONUS_DAY, 0);
				ResetRewards ();
				totalRewardedDays = GetTotalRewardedDays ();

				strDateTime = PlayerPrefs.GetString(
					MainPrefs.PREFS_LAST_BONUS_DAY_DATE_TIME, now.ToString());
				// Convert it into DateTime
				dtLastBonusDay = DateTime.Parse(strDateTime);

				// TIME PASSED CALCULATION
				ts = now.Subtract(dtLastBonusDay);
			}

			// IF THE USER LOG IN FIRST TIME
			if (ts.TotalDays == 0 && totalRewardedDays == 1) {
				ResetRewards ();
	
				// Test if user entered today More than one time to avoid adding rewards more than one time
				int firstBonusDay = PlayerPrefs.GetInt (MainPrefs.PREFS_FIRST_BONUS_DAY, 0);
				if (firstBonusDay == 0) {
					RewardTodayOnce ();

					PlayerPrefs.SetInt (MainPrefs.PREFS_FIRST_BONUS_DAY, 1);
					PlayerPrefs.Save ();
				}
			}
				
			// IF THE USER ENTERS NEXT DAY
			if (ts.TotalDays == 1d) {
				// Set the date now as last day bonus
				PlayerPrefs.SetString (MainPrefs.PREFS_LAST_BONUS_DAY_DATE_TIME, now.ToString ());
				// The incremented day must be saved before RewardTodayOnce, which reads the day
				// back from PlayerPrefs to pick the reward.
				totalRewardedDays++; // 1 -> 2
				PlayerPrefs.SetInt (MainPrefs.PREFS_LAST_BONUS_DAY, totalRewardedDays);
				PlayerPrefs.Save ();

				RewardTodayOnce ();
			}

			// CHECK AFTER "totalRewardedDays++;" IF THE USER HAVENT ENTERED MORE THAN ONE DAY
			// RESET THE REWARDS
			if (ts.TotalDays > 1d){
				PlayerPrefs.SetInt (MainPrefs.PREFS_FIRST_BONUS_DAY, 0);
				ResetRewards ();
			}
				
		}
	}

	/// <summary>
	/// Marks today as day 1 of a new run and saves at once, so a later crash does not lose the
	/// reset.
	/// </summary>
	private void ResetRewards(){
		// FIRST TIME TO START THE BONUS
		PlayerPrefs.SetString(MainPrefs.PREFS_LAST_BONUS_DAY_DATE_TIME, now.ToString());
		PlayerPrefs.SetInt(MainPrefs.PREFS_LAST_BONUS_DAY, 1);
		PlayerPrefs.Save();
	}

	public int GetTotalRewardedDays(){
		return PlayerPrefs.GetInt (MainPrefs.PREFS_LAST_BONUS_DAY, 1);
	}

	/// <summary>
	/// Stored days count from 1, so subtracting 1 turns them into indices: with 3 days stored,
	/// boxes 0 and 1 are ticked and the ray is shown on box 2.
	/// </summary>
	public void UpdateRewardsGUI(){
		int total = GetTotalRewardedDays ();
		total--;
		for (int i = 0; i < checkboxes.Length; i++) {
			if (total > i) {
				checkboxes [i].SetActive (true);
			} 
			if (total == i) {
				rays [i].SetActive (true);
			}
			else if (total < i) {
				checkboxes [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Grants the reward for the day number currently stored; a value outside 1 to 16 grants
	/// nothing but still refreshes the coin and diamond displays.
	/// </summary>
	private void RewardTodayOnce(){
		int total = GetTotalRewardedDays ();
		switch (total) {
			case 1:
				main.IncreaseDiamonds (1);
				main.IncreaseDoubleClick10sec(1);
				break;
			case 2:
				main.IncreaseCoins (100);
				break;
			case 3:
				main.IncreaseCoins (200);
				break;
			case 4:
				main.IncreaseDoubleClick30sec(1);
				break;
			case 5:
				main.IncreaseDiamonds (3);
				main.IncreaseCoins (500);
				break;
			case 6:
				main.IncreaseDoubleClick10sec(1);
				main.IncreaseDoubleClick30sec(1);
				break;
			case 7:
				main.IncreaseDoubleClick30sec(2);
				break;
			case 8:
				main.IncreaseDoubleClick1minute(2);
				break;
			case 9:
				main.IncreaseDoubleClick1minute(1);
				main.IncreaseCoins (200);
				break;
			case 10:
				main.IncreaseDoubleClick1minute(1);
				main.IncreaseCoins (400);
				break;
			case 11:
				main.IncreaseDoubleClick1hour(1);
				main.IncreaseDiamonds (4);
				break;
			case 12:
				main.IncreaseDiamonds (4);
				break;
			case 13:
				main.IncreaseCoins (500);
				break;
			case 14:
				main.IncreaseDiamonds (5);
				break;
			case 15:
				main.IncreaseDiamonds (5);
				main.IncreaseCoins (600);
				break;
			case 16:
				main.IncreaseDoubleClick12hours(1);
				main.IncreaseDiamonds (10);
				break;
		}
		main.UpdateCoinsGUI ();
		main.UpdateDiamondsGUI ();
	}

}
