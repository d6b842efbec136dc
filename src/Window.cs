/*
 * Shows the daily bonus window: init stores the day, fills a five-entry gold prize table and
 * slides the "Selector" object right by 1.25 units per day, and onCollect collects that day's
 * prize and destroys the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using AssemblyCSharp;

public class Window : MonoBehaviour {


	private int daysCount;
	private int daysTotal;
	private const float SELECTOR_OFFSET = 1.25f;
	private ArrayList prizes;

	private void initPrizes() {
		prizes = new ArrayList(daysTotal);
		prizes.Add(new GoldPrize(10));
		prizes.Add(new GoldPrize(50));
		prizes.Add(new GoldPrize(100));
		prizes.Add(new GoldPrize(500));
		prizes.Add(new GoldPrize(1000));
	}

    public void init (int currentDay, int totalDaysCount) {
		daysCount = currentDay;
		daysTotal = totalDaysCount;
		initPrizes();
        Transform selector = GameObject.Find("Selector").transform;
		// Day 3 shifts the selector 3.75 units from its scene position.
		selector.position = new Vector3(selector.position.x + SELECTOR_OFFSET * daysCount, selector.position.y, selector.position.z);
    }

	// Use this for initialization
	void Start () {
		
	}

	public void onCollect() {
		BasePrize prize = (BasePrize)prizes[daysCount];
		prize.onCollect();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
