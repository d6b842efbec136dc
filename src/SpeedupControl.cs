using System;
using UnityEngine;

/// <summary>
/// Ends a club timer early for premium: one premium per started secondsPerPremium of the time left.
/// </summary>
public class SpeedupControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;
	[SerializeField]
	private int secondsPerPremium = 600;

	/// <summary>
	/// Example: 601 seconds left cost 2 premium; a timer that is over costs nothing.
	/// </summary>
	public int GetSkipCost(int secondsLeft, Timer.timerTypes type){
		if(secondsLeft <= 0){
			return 0;
		}
		return (secondsLeft + secondsPerPremium - 1) / secondsPerPremium;
	}

	/// <summary>
	/// Pays the price of the time left and ends the timer now, so TimeControl hands it to its
	/// handler at the next frame. False when the timer does not exist or the premium is short.
	/// </summary>
	public bool TryToSkip(int timerID){
		UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
		if(!uT.isTimerExist(timerID)){
			Debug.LogError("No timer to skip " + timerID);
			return false;
		}

		Timer timer = uT.GetTimerByID(timerID);
		int cost = GetSkipCost(timer.GetSeconds(), timer.GetTimerType());

		ResourcesControl resCont = transform.parent.GetComponentInChildren<ResourcesControl>();
		if(!resCont.TryAddResources(Resource.resourcesTypes.premium, -cost)){
			return false;
		}

		timer.endTime = DateTime.Now;
		return true;
	}
}
