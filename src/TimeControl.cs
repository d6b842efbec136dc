using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Club timer controller over the UserTimers data on dataObj. New timers are moved into userTimers
/// at once, so lookups, GetTimerSeconds and the next save see them. Every frame the removed timers
/// are dropped and the timers that have run out are handed to the handler that waits for them.
/// </summary>
public class TimeControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	/// <summary>
	/// Returns the new timer's ID; the param is the module ID or the action type.
	/// </summary>
	public int CreateGlobalTimer(Timer.timerTypes type, int seconds, int param){
		UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
		int id = uT.GetFreeID();
		DateTime now = DateTime.Now;
		uT.CreateTimer(id, now, now.AddSeconds(seconds), type, param);
		MoveCreated(uT);
		return id;
	}

	/// <summary>
	/// A saved timer; the times are DateTime.ToBinary strings (SaveControl.SaveTimers). One that ran
	/// out while the game was closed ends at the first frame, after the whole base is set up.
	/// </summary>
	public void RecreateGlobalTimer(int id, Timer.timerTypes type, int param, string startTime, string endTime){
		UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
		uT.CreateTimer(id, DateTime.FromBinary(long.Parse(startTime)), DateTime.FromBinary(long.Parse(endTime)), type, param);
		MoveCreated(uT);
	}

	/// <summary>
	/// The timer goes at the next frame; until then its ID is not given to a new timer.
	/// </summary>
	public void RemoveTimer(int timerID){
		dataObj.GetComponentInChildren<UserTimers>().timersToDelete.Add(timerID);
	}

	void Update () {
		UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
		MoveCreated(uT);

		foreach(int id in uT.timersToDelete){
			uT.userTimers.RemoveAll(t => t.id == id);
			uT.deletedTimers.Add(id);
			DeleteSavedTimer(id);
		}
		uT.timersToDelete.Clear();

		// The timer is gone before its handler runs, so a handler that starts a timer of the same
		// type (friendly matches, actions) starts a new one.
		List<Timer> ended = uT.userTimers.FindAll(t => t.endTime <= DateTime.Now);
		foreach(Timer t in ended){
			uT.userTimers.Remove(t);
			DeleteSavedTimer(t.id);
			FinishTimer(t);
		}
	}

	private void FinishTimer(Timer t){
		Debug.Log("Timer " + t.GetTimerID() + " " + t.GetTimerType() + " is over");
		switch(t.GetTimerType()){
		case Timer.timerTypes.actionTimer:
			transform.parent.GetComponentInChildren<ActionsControl>().CheckForAction();
			break;
		case Timer.timerTypes.coinsCollector:
			transform.parent.GetComponentInChildren<CoinsCollectorControl>().StopCoinsCollector(t.GetParam());
			break;
		case Timer.timerTypes.farmTimer:
			transform.parent.GetComponentInChildren<FarmControl>().SetFarmReady(t.GetParam());
			break;
		case Timer.timerTypes.friendlyMatches:
			transform.parent.GetComponentInChildren<FriendlyMatchesControl>().RecreateMatches();
			break;
		case Timer.timerTypes.relaxZone:
			transform.parent.GetComponentInChildren<RelaxZoneControl>().FinishRelaxing(t.GetParam(), t.GetTimerID());
			break;
		case Timer.timerTypes.storyMatches:
			transform.parent.GetComponentInChildren<StoryMatchesControl>().EnableMatch();
			break;
		case Timer.timerTypes.trainCenter:
			transform.parent.GetComponentInChildren<TrainCenterControl>().FinishTraining(t.GetParam(), t.GetTimerID());
			break;
		}
	}

	private void MoveCreated(UserTimers uT){
		uT.userTimers.AddRange(uT.timersToCreate);
		uT.timersToCreate.Clear();
	}

	/// <summary>
	/// SaveTimers writes only running timers, so the keys of one that is over would bring it back
	/// at the next start.
	/// </summary>
	private void DeleteSavedTimer(int id){
		PlayerPrefs.DeleteKey(id.ToString() + "st");
		PlayerPrefs.DeleteKey(id.ToString() + "et");
		PlayerPrefs.DeleteKey(id.ToString() + "type");
		PlayerPrefs.DeleteKey(id.ToString() + "param");
	}
}
