/*
 * Opens the friendly-match selector window, or the friendly-matches tutorial instead while that
 * tutorial is unpassed, and shows the friendly-matches timer with its skip cost. OpenMatchSelector
 * builds the window, wires its buttons back to this object, and caches the window's text meshes
 * and the timer, so UpdateTimer works only after a window has been opened. StartMatch and
 * SpeedupTime pass the work on to FriendlyMatchesControl.
 */
using UnityEngine;

public class MatchesGuiSelector : MonoBehaviour {
	
	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private Transform matchesControl;
	[SerializeField]
	private Transform friendlyMatchesControl;
	[SerializeField]
	private Transform speedupControl;

	[SerializeField]
	private GameObject matchSelectorWindow;

	private GameObject matchSelectorWindowRender;

	/// <summary>
	/// Offset added to the GUI camera position, so the window is placed relative to the camera and
	/// not at a fixed world point.
	/// </summary>
	private Vector3 correctingPos = new Vector3(-3.4f,0,15);

	private tk2dTextMesh hours;
	private tk2dTextMesh minutes;
	private tk2dTextMesh seconds;
	private tk2dTextMesh cost;

	private Timer linkedTimer;
	private int linkedTimerID;

	
	public void OpenMatchSelector(){
		
		bool tutorialStatus = false;
		// Any friendlyMatches tutorial that is not yet passed sets the flag and ends the search,
		// so the tutorial is shown in place of the selector window.
		foreach(Tutorual curTutor in dataObj.GetComponentInChildren<UserTutorials>().GetAllTutorials()){
			if(curTutor.GetTutorialType() == Tutorual.tutorialTypes.friendlyMatches){
				if(!curTutor.IsPassed()){
					tutorialStatus = true;
					break;
				}
			}
		}

		if(tutorialStatus){
			TutorialsGUIControl tutGUI = transform.parent.GetComponentInChildren<TutorialsGUIControl>();
			tutGUI.ShowTutorial(Tutorual.tutorialTypes.friendlyMatches);
		}else{
			gui_manager guiControl = transform.parent.GetComponent<gui_manager>(); 
			guiControl.BlockCamera(true);
			guiControl.IncreasePriority();
			guiControl.WindowOpened(gui_manager.windowTypes.friendlyMatchSelector);

			matchSelectorWindowRender = (GameObject)GameObject.Instantiate(matchSelectorWindow, guiControl.GetCameraPos()+correctingPos, Quaternion.identity);
			matchSelectorWindowRender.transform.parent = gameObject.transform;
		
			matchSelectorWindowRender.GetComponent<LangInit>().SetLangControl(guiControl.GetLangControl());

			UsersMatches usersMatches = dataObj.GetComponentInChildren<UsersMatches>();
			UsersEnemyTeams userEnemyTeams = dataObj.GetComponentInChildren<UsersEnemyTeams>();
		
			// Children are matched by exact name, so a renamed prefab child leaves its button
			// unwired or its text mesh field null.
			foreach(Transform curChild in matchSelectorWindowRender.GetComponentsInChildren<Transform>()){
				//close button
				if(curChild.gameObject.name == "close"){
					tk2dButtonOneSprite button = curChild.gameObject.GetComponent<tk2dButtonOneSprite>();
					button.messageName = "CloseMatchSelector";
					button.targetObject = gameObject;
				}else if(curChild.gameObject.name == "speedup"){
					tk2dButtonOneSprite button = curChild.gameObject.GetComponent<tk2dButtonOneSprite>();
					button.messageName = "SpeedupTime";
					button.targetObject = gameObject;
				}else if(curChild.gameObject.name == "h"){
					hours = curChild.GetComponent<tk2dTextMesh>();
				}else if(curChild.gameObject.name == "m"){
					minutes = curChild.GetComponent<tk2dTextMesh>();
				}else if(curChild.gameObject.name == "s"){
					seconds = curChild.GetComponent<tk2dTextMesh>();
				}else if(curChild.gameObject.name == "cost"){
					cost = curChild.GetComponent<tk2dTextMesh>();
				}
			}  

			//inserting ui 
			matchSelectorWindowRender.GetComponent<MatchSelectorScrollControl>().ShowOrders(dataObj,usersMatches.friendlyMatches,guiControl);

			UserTimers tempTimers = dataObj.GetComponentInChildren<UserTimers>();
			
			linkedTimer = tempTimers.GetTimerByType(Timer.timerTypes.friendlyMatches);

			linkedTimerID = linkedTimer.GetTimerID();

		}
	}

	public void CloseMatchSelector(){
		gui_manager guiControl = transform.parent.GetComponent<gui_manager>(); 
		guiControl.WindowClosed(gui_manager.windowTypes.friendlyMatchSelector);
		Destroy(matchSelectorWindowRender);
	}

	/// <summary>
	/// Unity's equality check treats a destroyed object as null, so this returns false once the
	/// Destroy issued in CloseMatchSelector takes effect at the end of that frame.
	/// </summary>
	public bool IsWindowOpened(){
		if(matchSelectorWindowRender == null){
			return false;
		}
		return true;
	}

	public void StartMatch(int matchID){
		// The window is closed before the match attempt, so it is gone whether or not
		// TryStartMatch succeeds.
		CloseMatchSelector();
		FriendlyMatchesControl tempFMatchesControl = friendlyMatchesControl.GetComponent<FriendlyMatchesControl>();
		tempFMatchesControl.TryStartMatch(matchID);
	}

	public void SpeedupTime(){
		FriendlyMatchesControl tempFMatchesControl = friendlyMatchesControl.GetComponent<FriendlyMatchesControl>();
		tempFMatchesControl.SpeedupTimer();
	}

	/// <summary>
	/// Uses the text meshes and cached timer set in OpenMatchSelector. Example: with 3725 seconds
	/// left, hours = 3725/3600 = 1, minutes = (3725-3600)/60 = 2, and seconds = 3725-120-3600 = 5.
	/// The int casts truncate any fractions.
	/// </summary>
	public void UpdateTimer(){
		UserTimers tempTimers = dataObj.GetComponentInChildren<UserTimers>();
		
		if(tempTimers.isTimerExist(linkedTimerID)){
			float timerLeft = linkedTimer.GetSeconds();	
			int hours = (int)timerLeft / 3600;
			int minutes = (int)((timerLeft-(hours*3600))/60);
			int secs = (int)(timerLeft - (minutes*60) - (hours*3600));
			this.hours.text = hours.ToString();
			this.minutes.text = minutes.ToString();
			this.seconds.text = secs.ToString();
			cost.text = speedupControl.GetComponent<SpeedupControl>().GetSkipCost((int) timerLeft,Timer.timerTypes.friendlyMatches).ToString();
		}else{
			Debug.Log("Timer not found");
			hours.text = "0";
			minutes.text = "0";
			seconds.text = "0";
			cost.text = "0";
		}
	}
	
}
