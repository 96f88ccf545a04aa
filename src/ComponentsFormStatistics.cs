/*
 * Shows lifetime statistics and tracks login time in minutes. The current session starts at each
 * focus gain. Displayed and leaderboard values add the minutes since then to the stored total, and
 * WhenUserExitSaveLoginTime writes that sum back.
 */
using UnityEngine;
using System;
using TMPro;

public class ComponentsFormStatistics : MonoBehaviour {

	public TextMeshPro textAllClicksCount;
	public TextMeshPro textAllLoginTimeCount;
	public TextMeshPro textAllCoinsCount;
	public TextMeshPro textAllDiamondsCount;
	public TextMeshPro textAllFBInvitesCount;

	/// <summary>
	/// Reset on every focus gain, so time before the latest focus is not part of the current
	/// session.
	/// </summary>
	private DateTime currentLogInTime;

	private void OnApplicationFocus(bool focusStatus){
		if (focusStatus) {
			currentLogInTime = DateTime.Now;
		}
	}

	public void SetAllClicksCount(string value){
		textAllClicksCount.text = value;
	}

	public void UpdateLogInTimeGUI(){
		float totalLoginTime = PlayerPrefs.GetFloat (
			MainPrefs.PREFS_STATISTICS_ALL_LOGIN_TIME_COUNT, 0f);

		float totalLoginTimeToSave = totalLoginTime + CurrentUserLogInTime ();

		// Math.Round rounds halves to even, so 12.5 minutes shows as 12m and 12.6 as 13m.
		SetAllLogInTimeCount ("Login Time: " + (int)Math.Round (totalLoginTimeToSave) + "m");
	}

	public float GetCurrentLogInTimeForLeaderboard(){
		float totalLoginTime = PlayerPrefs.GetFloat (
			MainPrefs.PREFS_STATISTICS_ALL_LOGIN_TIME_COUNT, 0f);

		return totalLoginTime + CurrentUserLogInTime ();
	}

	private float CurrentUserLogInTime(){
		return (float)DateTime.Now.Subtract (currentLogInTime).TotalMinutes;
	}

	public void WhenUserExitSaveLoginTime(){
		float totalLoginTime = PlayerPrefs.GetFloat (
			MainPrefs.PREFS_STATISTICS_ALL_LOGIN_TIME_COUNT, 0f);
		// PlayerPrefs.Save is not called here, so the write reaches disk only through a later Save
		// or Unity's save on quit.
		PlayerPrefs.SetFloat (
			MainPrefs.PREFS_STATISTICS_ALL_LOGIN_TIME_COUNT, 
			totalLoginTime + CurrentUserLogInTime());
	}

	private void SetAllLogInTimeCount(string value){
		textAllLoginTimeCount.text = value;
	}

	public void SetAllCoinsCount(string value){
		textAllCoinsCount.text = value;
	}

	public void SetAllDiamondsCount(string value){
		textAllDiamondsCount.text = value;
	}

	public void SetAllFriendsCount(string value){
		textAllFBInvitesCount.text = value;
	}
}
