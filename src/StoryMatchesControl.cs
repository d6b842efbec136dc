using UnityEngine;

/// <summary>
/// Story ("tournament") matches: the match of the current story step, then a cooldown on a
/// storyMatches timer before the next one can be played.
/// </summary>
public class StoryMatchesControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;
	private int respawTimeSec = 21600;

	/* Player pressed start in the story window */
	public void TryStartMatch(){
		UsersMatches uM = dataObj.GetComponentInChildren<UsersMatches>();
		if(!uM.IsCanPlay()){
			Debug.Log("Story match is not ready yet");
			return;
		}

		if(transform.parent.GetComponentInChildren<TeamControl>().IsReadyToMatch()){
			StartMatch();
		}else{
			Debug.LogError("Cant Start the match!");
			transform.parent.GetComponentInChildren<TeamSelectorGUI>().OpenTeam(TeamSelectorGUI.windowStates.tiredPlayer);
		}
	}

	/// <summary>
	/// The cooldown starts with the match; the story match of the current step has the step as its
	/// ID, and FriendlyMatchesControl.StartMatch finds story matches by ID too.
	/// </summary>
	public void StartMatch(){
		UsersMatches uM = dataObj.GetComponentInChildren<UsersMatches>();
		uM.SetCanPlay(false);
		transform.parent.GetComponentInChildren<TimeControl>().CreateGlobalTimer(Timer.timerTypes.storyMatches, respawTimeSec, 0);

		transform.parent.GetComponentInChildren<FriendlyMatchesControl>().StartMatch(uM.GetStoryStep());
	}

	/* The cooldown is over (TimeControl) */
	public void EnableMatch(){
		dataObj.GetComponentInChildren<UsersMatches>().SetCanPlay(true);
	}

	/// <summary>
	/// ID of the running cooldown timer, -1 when there is none.
	/// </summary>
	public int GetLinkedTimer(){
		UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
		if(uT.isTimerTypeExist(Timer.timerTypes.storyMatches)){
			return uT.GetTimerByType(Timer.timerTypes.storyMatches).GetTimerID();
		}
		return -1;
	}

	/* Player pressed skip in the story window */
	public void SpeedupTimer(){
		transform.parent.GetComponentInChildren<SpeedupControl>().TryToSkip(GetLinkedTimer());
	}
}
