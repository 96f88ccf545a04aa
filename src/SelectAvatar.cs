/*
 * Holds the current avatar's state as plain get/set properties: the PlayerPrefs key prefixes under
 * which SaveGameProgress stores level and XP, the last selected avatar number, and a leaderboard
 * id.
 */
using UnityEngine;

public class SelectAvatar : MonoBehaviour {
	
	private string levelPrefix=null, xpPrefix=null, leaderboardId = null;
	private int lastSelectedAvatar; 

	public string LevelPrefix {
		get {
			return levelPrefix;
		}
		set {
			levelPrefix = value;
		}
	}
	public string XPPrefix {
		get {
			return xpPrefix;
		}
		set {
			xpPrefix = value;
		}
	}
	public int LastSelectedAvatar {
		get {
			return lastSelectedAvatar;
		}
		set {
			lastSelectedAvatar = value;
		}
	}
	public string LeaderboardsId {
		get {
			return leaderboardId;
		}
		set {
			leaderboardId = value;
		}
	}
}
