/*
 * Counts the double-click power-up down in whole seconds and shows the time left as hh:mm:ss on a
 * scene text mesh. Start resumes a saved count above zero, StartTimer begins a new one, and Update
 * ticks once per second.
 */
using UnityEngine;
using System;

public class PowerUpTimer : MonoBehaviour
{
    private TextMesh textTimer;
    private float timer;
    private bool isStarted;
    private int seconds;
    public static readonly int DOUBLE_CLICK_10_SECONDS = 10;
    public static readonly int DOUBLE_CLICK_30_SECONDS = 30;
    public static readonly int DOUBLE_CLICK_1_MINUTE = 60;
    public static readonly int DOUBLE_CLICK_1_HOUR = 3600;
    public static readonly int DOUBLE_CLICK_12_HOURS = 43200;

    void Start()
    {
        textTimer = GameObject.Find(MainPrefs.BUTTON_POWER_UPS_TEXT).GetComponent<TextMesh>();
        seconds = PlayerPrefs.GetInt(MainPrefs.PREFS_X2_CLICK_SECONDS, 0);
        if (seconds > 0)
        {
            StartTimer(seconds);
        }

    }

    public int GetSeconds()
    {
        return seconds;
    }

	public bool IsX2TimerStarted()
	{
		return isStarted;
	}

    public void StartTimer(int seconds)
    {
        isStarted = true;
        this.seconds = seconds;
    }

    public void ResetTimer()
    {
        timer = 0;
        seconds = 0;
        isStarted = false;
        textTimer.text = "00:00:00";
    }

    void Update()
    {
        if (isStarted)
        {
            timer += Time.deltaTime;
            // Resetting timer to 0 drops any excess over one second, so each tick runs slightly
            // long. A count of 10 shows 00:00:09 first, reaches 00:00:00, and stops one tick later
            // through ResetTimer.
            if (timer > 1)
            {
                if (seconds == 0)
                {
                    ResetTimer();
                }
                else
                {
                    timer = 0;
                    seconds--;
                    textTimer.text = TimeSpan.FromSeconds(seconds).ToString();
                }
            }
        }
    }

}
