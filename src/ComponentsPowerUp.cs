/*
 * Spends one held double-click charge to start the matching timer, then refreshes the counter
 * labels and closes the forms. Use takes one of the USE_ constants. If the count for that duration
 * is zero, it logs a message and returns before any label update or form change. Main is cached in
 * Start, and both methods need it.
 */
using UnityEngine;

public class ComponentsPowerUp : MonoBehaviour {

	public TextMesh textCountDoubleCoins10sec;
	public TextMesh textCountDoubleCoins30sec;
	public TextMesh textCountDoubleCoins1min;
	public TextMesh textCountDoubleCoins1hour;
	public TextMesh textCountDoubleCoins12hours;

	/// <summary>
	/// Selectors for Use; each maps to one player counter and one PowerUpTimer duration.
	/// </summary>
	public static readonly int USE_DOUBLE_CLICK_10_SECONDS = 0;
	public static readonly int USE_DOUBLE_CLICK_30_SECONDS = 1;
	public static readonly int USE_DOUBLE_CLICK_1_MINUTE = 2;
	public static readonly int USE_DOUBLE_CLICK_1_HOUR = 3;
	public static readonly int USE_DOUBLE_CLICK_12_HOURS = 4;

	private Main main;

	void Start () {
		main = gameObject.GetComponent<Main>();
	}

	public void Use(int use) {
		if (use == USE_DOUBLE_CLICK_10_SECONDS) {
			if (main.player.DoubleClick10s == 0) {
				print("Not enough 10 s x2 Clicks");
				return;
			}
			
			// The counter drops before the timer starts. An unknown selector changes nothing but
			// still refreshes the labels and hides the forms.
			main.player.DoubleClick10s--;
			main.GetX2Timer().StartTimer(PowerUpTimer.DOUBLE_CLICK_10_SECONDS);
		}

		if (use == USE_DOUBLE_CLICK_30_SECONDS) {
			if (main.player.DoubleClick30s == 0) {
				print("Not enough 30 s x2 Clicks");
				return;
			}
			
			main.player.DoubleClick30s--;
			main.GetX2Timer().StartTimer(PowerUpTimer.DOUBLE_CLICK_30_SECONDS);
		}
		
		if (use == USE_DOUBLE_CLICK_1_MINUTE) {		
			if (main.player.DoubleClick1m == 0) {
				print("Not enough 1 m x2 Clicks");
				return;
			}
			
			main.player.DoubleClick1m--;
			main.GetX2Timer().StartTimer(PowerUpTimer.DOUBLE_CLICK_1_MINUTE);
		}

		if (use == USE_DOUBLE_CLICK_1_HOUR) {		
			if (main.player.DoubleClick1h == 0) {
				print("Not enough 1 h x2 Clicks");
				return;
			}
			
			main.player.DoubleClick1h--;
			main.GetX2Timer().StartTimer(PowerUpTimer.DOUBLE_CLICK_1_HOUR);
		}

		if (use == USE_DOUBLE_CLICK_12_HOURS) {		
			if (main.player.DoubleClick12h == 0) {
				print("Not enough 12 h x2 Clicks");
				return;
			}
			
			main.player.DoubleClick12h--;
			main.GetX2Timer().StartTimer(PowerUpTimer.DOUBLE_CLICK_12_HOURS);
		}
		
		UpdateFormText();
		main.HideAllForms();
	}

	/// <summary>
	/// Copies the five in-memory counters into the labels; call it after any counter changes.
	/// </summary>
	public void UpdateFormText() {
		textCountDoubleCoins10sec.text = main.player.DoubleClick10s.ToString();
		textCountDoubleCoins30sec.text = main.player.DoubleClick30s.ToString();
		textCountDoubleCoins1min.text = main.player.DoubleClick1m.ToString();
		textCountDoubleCoins1hour.text = main.player.DoubleClick1h.ToString();
		textCountDoubleCoins12hours.text = main.player.DoubleClick12h.ToString();
	}
}
