/*
 * Fills in the story window instantiated by StoryMatchesGUI and runs its countdown. The caller
 * sets the current step, and then UpdateStepsInfo labels each map point relative to that step.
 * FocusOnCurrent then shifts the map horizontally by the current point's distance from the map's
 * x. While showTimer is set, Update redraws the countdown every frame using StoryMatchesGUI on the
 * parent. ShowTimer must run first, because it caches the SpeedupControl used for the skip cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryViewControl : MonoBehaviour {

	[SerializeField] private Transform sA;
	public tk2dUIScrollableArea manualScrollableArea;

	[SerializeField] private Transform point;

	[SerializeField] private Transform map01;
	[SerializeField] private Transform map02;
	[SerializeField] private Transform map03;

	[SerializeField] private Transform playerScore;
	[SerializeField] private Transform enemyScore;

	[SerializeField] private tk2dTextMesh hours;
	[SerializeField] private tk2dTextMesh minutes;
	[SerializeField] private tk2dTextMesh seconds;
	[SerializeField] private tk2dTextMesh skipCost;

	[SerializeField] private Transform button;
	[SerializeField] private Transform timer;

	[SerializeField] private Transform speedupButton;

	/// <summary>
	/// Map points are indexed by story step, so FocusOnCurrent requires step to be a valid index
	/// into this list.
	/// </summary>
	[SerializeField] private List<Transform> allPoints = new List<Transform>();

	private SpeedupControl sC;

	/// <summary>
	/// Stays -1 until SetStep is called.
	/// </summary>
	private int step = -1;
	private Timer tmpTimer;
	private bool showTimer;

	public void ShowMap(int stepID)
	{
		Debug.Log("Code for showing map part " + stepID);
	}

	public void ShowPreviousResult()
	{
		Debug.Log("Code for previous result");
	}

	public void ShowTimer()
	{
		showTimer = true;
		// The timer takes the start button's place, and the speedup button sends "Speedup" to the
		// parent StoryMatchesGUI.
		button.gameObject.SetActive(false);
		timer.gameObject.SetActive(true);
		sC = transform.parent.GetComponent<StoryMatchesGUI>().GetSpeedupControl();

		tk2dButtonOneSprite dets = speedupButton.GetComponent<tk2dButtonOneSprite>();
		dets.messageName = "Speedup";
		dets.targetObject = transform.parent.gameObject;
	}

	public void HideTimer()
	{
		showTimer = false;
		timer.gameObject.SetActive(false);
	}

	public void HideButton()
	{
		// Like HideTimer, this clears showTimer so Update stops polling the timer.
		showTimer = false;
		timer.gameObject.SetActive(false);
		button.gameObject.SetActive(false);
	}

	public void SetStep(int currentPt)
	{
		step = currentPt;
	}

	public void FocusOnCurrent()
	{
		Debug.Log("Current step is " + step);
		// At step 0 the map keeps its position.
		if (step == 0)
		{
			return;
		}
		// Only x coordinates are compared, and the distance is never negative. For example, a map
		// at x=2 and a point at x=5 give a distance of 3, and the map moves to x=-1. The map
		// therefore moves left whichever side the point lies on.
		Vector3 tmp1 = new Vector3(map01.position.x, 0.0f, 0.0f);
		Vector3 tmp2 = new Vector3(allPoints[step].position.x, 0.0f, 0.0f);
		map01.position = new Vector3(map01.position.x - Vector3.Distance(tmp1, tmp2),map01.position.y,map01.position.z);
	}

	public void UpdateStepsInfo()
	{
		for (int i = 0; i < allPoints.Count; i++)
		{
			Debug.Log("all " + allPoints.Count);
			// Points before the current step are labelled "passed" and have their buttons
			// disabled, and the point at the step is labelled "current".
			if (i < step)
			{
				//All are passed check points again
				allPoints[i].GetComponentInChildren<tk2dTextMesh>().text = "passed";
				allPoints[i].GetComponentInChildren<tk2dButtonOneSprite>().enabled = false;
			}
			else if (i == step)
			{
				allPoints[i].GetComponentInChildren<tk2dTextMesh>().text = "current";
				tk2dButtonOneSprite dets = allPoints[i].GetComponentInChildren<tk2dButtonOneSprite>();
			}
			// The last point is always relabelled "Coming Soon", overwriting any "passed" or
			// "current" text set above.
			if (i == allPoints.Count - 1)
			{
				allPoints[i].GetComponentInChildren<tk2dTextMesh>().text = "Coming Soon";
			}
		}
	}

	public void AddToSA()
	{
		map01.transform.parent = manualScrollableArea.contentContainer.transform;
	}

	// Update is called once per frame
	public void Update () {
		if (showTimer)
		{
			UpdateTimer();
		}
	}

	public void UpdateTimer()
	{
		int secs = transform.parent.GetComponent<StoryMatchesGUI>().GetTimerSeconds();
		// Trace: secs=3725 gives h=1 and m=(3725-3600)/60=2, so s=3725-120-3600=5.
		int h = secs / 3600;
		int m = (secs - h * 3600) / 60;
		int s = secs - m*60 - h*3600;

		hours.text = h.ToString();
		minutes.text = m.ToString();
		seconds.text = s.ToString();
		// sC is assigned only in ShowTimer, which is also the only method that turns showTimer on.
		skipCost.text = sC.GetSkipCost(secs, Timer.timerTypes.storyMatches).ToString();
	}
}
