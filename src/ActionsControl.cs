/*
 * Runs the starter-pack offer. When no action timer exists and the "action_starter" preference key
 * is absent, CreateAction gets a global timer from TimeControl and has ActionsViewControl show the
 * offer icon with the seconds it returns.
 */
using UnityEngine;

public class ActionsControl : MonoBehaviour {
	[SerializeField]
	private Transform dataObj;

	public void CheckForAction(){
		UserTimers userTimers = dataObj.GetComponentInChildren<UserTimers> ();

		if (userTimers.isTimerTypeExist (Timer.timerTypes.actionTimer)) {
			Timer actionTimer = userTimers.GetTimerByType (Timer.timerTypes.actionTimer);
		} else if (!PlayerPrefs.HasKey ("action_starter"))
			CreateAction (ActionOffer.actionTypes.starterPack);
	}

	public void CreateAction(ActionOffer.actionTypes type){
		if (type == ActionOffer.actionTypes.starterPack) {
			TimeControl timeControl = transform.parent.GetComponentInChildren<TimeControl> ();
			// The duration is 24 * 60 * 60 = 86400 seconds, and the action type's integer value is
			// passed along with the timer.
			int sec = timeControl.CreateGlobalTimer (Timer.timerTypes.actionTimer, 24 * 60 * 60, (int)type);
			ActionsViewControl actionsViewControl = transform.parent.GetComponentInChildren<ActionsViewControl> ();
			actionsViewControl.ShowIcon (type,sec);
		} else {
			Debug.LogError ("No code for this action");
		}
	}

}
