/*
 * Opens the story form only on the first run, then stores 1 in a PlayerPrefs flag so it is not
 * shown again.
 */
using UnityEngine;

public class ComponentsFormStory : MonoBehaviour {

	private Main main;

	void Start () {
		main = gameObject.GetComponent<Main>();

		ShowStoryFirstTime();
	}
	
	private void ShowStoryFirstTime() {
		int storyShow = PlayerPrefs.GetInt(MainPrefs.PREFS_STORY_FIRST_TIME, 0);
		
		if (storyShow == 0) {
			main.ShowForm(Main.FORM_STORY);
			storyShow = 1;
			
			PlayerPrefs.SetInt(MainPrefs.PREFS_STORY_FIRST_TIME, storyShow);
		}
	}
}
