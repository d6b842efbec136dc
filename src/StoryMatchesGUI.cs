/*
 * Opens, closes and drives the story-matches window. OpenStoryMatches first looks for an unpassed
 * story-matches tutorial and shows it instead if one exists. Otherwise it blocks the camera,
 * registers the window with gui_manager and instantiates the window prefab near the camera. It
 * then wires the prefab's buttons back to this object by child name and configures the
 * StoryViewControl from the user's story step. CloseStoryMatches unregisters and destroys the
 * window, and StartMatch closes it before asking StoryMatchesControl to start. StoryViewControl
 * calls back into GetTimerSeconds, GetSpeedupControl and Speedup by looking for this component on
 * its parent.
 */
using UnityEngine;

public class StoryMatchesGUI : MonoBehaviour {

	[SerializeField] private Transform dataObj;
	[SerializeField] private Transform sceneSelector;
	[SerializeField] private Transform storyControl;
	[SerializeField] private Transform speedupControl;
	[SerializeField] private GameObject defaultWindow;

	private GameObject windowRender;

	/// <summary>
	/// Added to the gui_manager camera position to place the window; for example, a camera at (1,
	/// 2, -10) puts the window at (1.2, 2, 5).
	/// </summary>
	private Vector3 correctingPos = new Vector3(0.2f, 0.0f, 15.0f);


	public void OpenStoryMatches()
	{
		UserTutorials ut = dataObj.GetComponentInChildren<UserTutorials>();
		//Check for tutorial story matches ready
		bool xmatchReady = false;
		foreach (var t in ut.GetAllTutorials())
		{
			if (t.GetTutorialType() == Tutorual.tutorialTypes.storyMatches && !t.IsPassed())
			{
				xmatchReady = true;
				break;
			}
		}
		// A pending tutorial replaces the window entirely, so on that path the camera is not
		// blocked and no window is registered.
		if (xmatchReady)
		{
			TutorialsGUIControl tu = (transform.parent.GetComponentInChildren<TutorialsGUIControl>());
			tu.ShowTutorial(Tutorual.tutorialTypes.storyMatches);
		}
		else
		{
			gui_manager gm = transform.parent.GetComponent<gui_manager>();
			gm.BlockCamera(true);
			gm.IncreasePriority();
			gm.WindowOpened(gui_manager.windowTypes.story);

			windowRender = (GameObject)Instantiate(defaultWindow, gm.GetCameraPos() + correctingPos, Quaternion.identity);
			// Parenting the window under this object is what lets StoryViewControl reach this
			// component through transform.parent.
			windowRender.transform.parent = gameObject.transform;

			//Init localization
			windowRender.GetComponent<LangInit>().SetLangControl(gm.GetLangControl());
			
			//Set closing button
			Transform[] renderedObjects = windowRender.GetComponentsInChildren<Transform>();
			// Children are matched by GameObject name, so renaming "close", "start" or "energy" in
			// the prefab silently drops its wiring. The message names must stay in step with the
			// public methods CloseStoryMatches and StartMatch.
			foreach (Transform curObj in renderedObjects)
			{
				if (curObj.gameObject.name == "close")
				{
					tk2dButtonOneSprite but = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
					but.messageName = "CloseStoryMatches";
					but.targetObject = gameObject;
				}
				if (curObj.gameObject.name == "start")
				{
					tk2dButtonOneSprite but = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
					but.messageName = "StartMatch";
					but.targetObject = gameObject;
				}
				if (curObj.gameObject.name == "energy")
				{
					tk2dTextMesh but = curObj.gameObject.GetComponent<tk2dTextMesh>();
					but.text = dataObj.GetComponentInChildren<Users_resources>().GetResourceValue(Resource.resourcesTypes.matchEnergy).ToString();
				}
			}

			UsersMatches um = dataObj.GetComponentInChildren<UsersMatches>();

			// SetStep has to run before UpdateStepsInfo and FocusOnCurrent, because both read the
			// step it stores. AddToSA moves the map into the scroll area before it is focused.
			windowRender.GetComponent<StoryViewControl>().ShowMap(um.GetStoryStep());
			windowRender.GetComponent<StoryViewControl>().ShowPreviousResult();
			windowRender.GetComponent<StoryViewControl>().SetStep(um.GetStoryStep());
			windowRender.GetComponent<StoryViewControl>().UpdateStepsInfo();
			windowRender.GetComponent<StoryViewControl>().AddToSA();
			windowRender.GetComponent<StoryViewControl>().FocusOnCurrent();

			// Trace: at step 3 with IsCanPlay false the timer is shown, and at step 3 when
			// playable it is hidden. From step 6 on, the block below hides both the timer and the
			// start button.
			if (!um.IsCanPlay() && um.GetStoryStep() < 6)
			{
				//Show timers
				windowRender.GetComponent<StoryViewControl>().ShowTimer();
			}
			else if (um.GetStoryStep() < 7)
			{
				//Hide timer
				windowRender.GetComponent<StoryViewControl>().HideTimer();
			}

			if (um.GetStoryStep() >= 6)
			{
				windowRender.GetComponent<StoryViewControl>().HideTimer();
				windowRender.GetComponent<StoryViewControl>().HideButton();
			}
		}
	}

	public void CloseStoryMatches()
	{
		gui_manager gm = transform.parent.GetComponent<gui_manager>();
		gm.WindowClosed(gui_manager.windowTypes.story);

		// Once Unity has destroyed the window, its overloaded null comparison makes IsWindowOpened
		// report false.
		Destroy(windowRender);
	}

	public void StartMatch()
	{
		// The window is torn down before the match is requested, whether or not TryStartMatch
		// succeeds.
		CloseStoryMatches();
		StoryMatchesControl xc = storyControl.GetComponent<StoryMatchesControl>();
		xc.TryStartMatch();
	}

	public int GetTimerSeconds()
	{
		// The timer ID comes from StoryMatchesControl and is resolved through UserTimers.
		int timerID = storyControl.GetComponent<StoryMatchesControl>().GetLinkedTimer();
		return dataObj.GetComponentInChildren<UserTimers>().GetTimerSeconds(timerID, true);
	}

	public Timer GetTimer()
	{
		int timerID = storyControl.GetComponent<StoryMatchesControl>().GetLinkedTimer();
		Timer tmp = dataObj.GetComponentInChildren<UserTimers>().GetTimerByID(timerID);
		
		return tmp;
	}

	public SpeedupControl GetSpeedupControl()
	{
		return speedupControl.GetComponent<SpeedupControl>();
	}

	public void Speedup()
	{
		StoryMatchesControl xc = storyControl.GetComponent<StoryMatchesControl>();
		xc.SpeedupTimer();
	}


	public bool IsWindowOpened()
	{
		// This relies on Unity's overloaded null check, so it is false both before the first open
		// and after the window is destroyed.
		if (windowRender == null)
		{
			return false;
		}
		return true;
	}
}
