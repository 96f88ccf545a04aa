/*
 * Fills the level-up form and grants its rewards through Main. The rewards are COINS_NEXT_LEVEL
 * plus the level in coins and a random 1 to 3 diamonds, after which Main's coin and diamond
 * displays are refreshed. Each call to UpdateFormComponents grants the rewards again.
 */
using UnityEngine;
using TMPro;

public class ComponentsFormLevel : MonoBehaviour {

	public static readonly int COINS_NEXT_LEVEL = 100;

	public TextMeshPro textLevel;
	public TextMeshPro textCoins;
	public TextMeshPro textDiamonds;
	/// <summary>
	/// Switched on or off by the level check at the end of UpdateFormComponents.
	/// </summary>
	public GameObject textAvatarSize;

	private Main main;

	private void Start () {
		main = GetComponent<Main>();
	}

	public void UpdateFormComponents(){
		int level = main.player.Level;

		UpdateLevelText (level.ToString());

		// At level 5 this gives 100 + 5 = 105 coins.
		int coinsToGive = COINS_NEXT_LEVEL + main.player.Level;
		main.IncreaseCoins (coinsToGive);
		UpdateCoinsText ("+ " + coinsToGive.ToString());
		main.UpdateCoinsGUI ();

		// The int overload leaves out the upper bound, so the result is 1, 2 or 3.
		int diamondsToGive = Random.Range (1, 4);
		main.IncreaseDiamonds (diamondsToGive);
		UpdateDiamondsText ("+ " + diamondsToGive.ToString ());
		main.UpdateDiamondsGUI ();

		// Shown for levels 2 to 20 and then only for the listed levels up to 100; level 1, 21
		// and anything above 100 hide it.
		if ((level > 1 && level < 21) || 
			(level == 22 || level == 25 || level == 30 || level == 32 || level == 35 || 
				level == 40 || level == 42 || level == 45 || level == 50 || level == 52 || 
				level == 55 || level == 60 || level == 62 || level == 65 || level == 70 || 
				level == 72 || level == 75 || level == 80 || level == 82 || level == 85 || 
				level == 90 || level == 92 || level == 95 || level == 100
			)) {
			ShowAvatarSize (true);
		} else {
			ShowAvatarSize (false);
		}
	}

	private void UpdateLevelText(string text){
		textLevel.text = text;
	}

	private void UpdateCoinsText(string text){
		textCoins.text = text;
	}

	private void UpdateDiamondsText(string text){
		textDiamonds.text = text;
	}

	private void ShowAvatarSize (bool show){
		textAvatarSize.SetActive (show);
	}
}
