/*
 * Decides whether to show the daily bonus window, on start and whenever the app regains focus with
 * no window open. It reads the saved timestamp and day counter from PlayerPrefs and compares the
 * saved time with now plus offsetInSeconds. From that it advances, resets or keeps the day, then
 * saves the new timestamp and count. Last, it instantiates the window prefab and passes the day to
 * its init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using AssemblyCSharp;

public class WindowInitializer : MonoBehaviour {
	private int daysCount;
    private const int daysTotal = 5;
    public GameObject windowPrefab;
    public double offsetInSeconds;
    private GameObject windowRender;

    private const int DAY_IN_SECONDS = 24*60*60;

	void Start () {
        createBonusWindowIfNeeded();
	}

    void incrementDaysCount() {
        daysCount += 1;
		// Wraps the count so it stays in 0..4, one index per prize.
		if (daysCount >= daysTotal) {
			daysCount = 0;
		}
    }

    void createBonusWindowIfNeeded() {
        double timestamp = Convert.ToDouble(PlayerPrefs.GetString("day_bonus_timestamp", "-1"));
        daysCount = PlayerPrefs.GetInt("days_count", 0);
        var now = System.DateTime.Now;
        var shouldCreateWindow = true;
		
        if (timestamp != -1) {
            // Example with zero offset: saved 1000 and now 4600 give a diff of 3600, under a day,
            // so the day advances; a diff of 90000 resets it to 0.
            double diff = TimeUtil.dateTimeToTimestamp(now) + offsetInSeconds - timestamp;
            Debug.Log("ts...." + timestamp);

            if (diff < 0) {
                Debug.Log("FFFUUUUU...." + diff);
                shouldCreateWindow = false;
                // Returning here skips the save, so a clock behind the saved time leaves the
                // stored values as they were and shows no window.
                return;
            }
            else if (diff >= 0 && diff < DAY_IN_SECONDS) {
                incrementDaysCount();
            }
            else if (diff >= DAY_IN_SECONDS) {
                daysCount = 0;
            }
        }

        PlayerPrefs.SetString("day_bonus_timestamp", TimeUtil.dateTimeToTimestamp(System.DateTime.Now).ToString());
        PlayerPrefs.SetInt("days_count", daysCount);
        PlayerPrefs.Save();

		daysCount = PlayerPrefs.GetInt("days_count", 0);

		if (shouldCreateWindow) {
        	windowRender = (GameObject)Instantiate(windowPrefab);
        	windowRender.GetComponent<Window>().init(daysCount, daysTotal);
		}
    }

    /// <summary>
    /// Runs again whenever the app regains focus with no bonus window open, so the window can
    /// appear several times in one session.
    /// </summary>
    void OnApplicationFocus (bool focus) {
        if (focus && windowRender == null) {
            createBonusWindowIfNeeded();
        }

        Debug.Log(Localizator.getInstance().getString("Hello"));
    }

	// Update is called once per frame
	void Update () {
		
	}
}
