using UnityEngine;

public class FriendlyMatchesControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;
	private int totalMatches = 3;
	/// <summary>
	/// 21600 seconds is six hours between renewals of friendly matches.
	/// </summary>
	private int respawTimeSec = 21600;
	//generation coefs

	private float easyCoef =0.8f;
	private float mediumCoef = 1.0f;
	private float hardCoef = 1.2f;

	/* Apply match results and start friendly matches timer if needed */
	public void Init(int timerID){
		
		UsersMatches  uM = dataObj.GetComponentInChildren<UsersMatches>();
		
		// Matches are generated only when none exist, so reloading keeps the current set.
		if(uM.friendlyMatches.Count == 0){
			//create new list of matches
			GenerateMatches();
			
		}
		
		// Only the first result is applied.
		if(uM.resultMatches.Count > 0){
			Debug.Log("========================Updating friendly info=");
			// Friendly matches use IDs above 1000 (1001 to 1003); lower IDs are story matches, and
			// 1000 itself is neither.
			if(uM.resultMatches[0].GetMatchID() > 1000){
				Match tempM = uM.resultMatches[0];
				
				//get OLD match
				Match tmpOldMatch = uM.GetFriendlyMatchByID(uM.resultMatches[0].GetMatchID());
				//set old values
				tmpOldMatch.SetScore(tempM.GetScore());
				// Copies the played score onto the stored friendly match, then recalculates its
				// status.
				tmpOldMatch.SetEnemycore(tempM.GetEnemyScore());
				//update status again
				tmpOldMatch.UpdateStatus();
				
			} else if(uM.resultMatches[0].GetMatchID() < 1000){ //Update story matches
				
				Debug.Log("State is "+uM.resultMatches[0].GetMatchStatus());
				
				if(uM.resultMatches[0].GetMatchStatus() == Match.matchStates.winned){
					
					// Winning story match N moves the story on to step N+1.
					int newID = uM.resultMatches[0].GetMatchID()+1;
					Debug.Log("Next is "+newID);
					uM.SetStoryStep(newID);
				}
				
				
			}
			
		} else {
			Debug.Log("=== no matches results");
		}
		
		
		
		// -1 means no renewal timer is running yet, so one is started.
		if(timerID == -1){
			Debug.Log("CREATING new friendly");
			TimeControl tC = transform.parent.GetComponentInChildren<TimeControl>();	
			int newTimerID = tC.CreateGlobalTimer(Timer.timerTypes.friendlyMatches,respawTimeSec,0);
		} 	

		
		
		
		
	}
	

	/*	Create three  new matches with EASY, MEDIUM and HARD enemy teams - player ratinog affects */


	public void GenerateMatches(){
		
		PlayersConrol pC = transform.parent.GetComponentInChildren<PlayersConrol>();
		int playerRating = pC.GetPlayersRating(PlayersConrol.ratingTypes.medium);
		

		
		UsersEnemyTeams uET = dataObj.GetComponentInChildren<UsersEnemyTeams>();
		// Selected teams are cleared before new random teams are picked.
		uET.selectedTeams.Clear();
		Debug.Log("Getting Random team");
		
		UsersMatches uM = dataObj.GetComponentInChildren<UsersMatches>();

		//Generate random teams of spesified type
		EnemyTeam tmpFriendlyEasy = uET.GetRandomTeam(EnemyTeam.difficultyTypes.easy);
		EnemyTeam tmpFriendlyMedium = uET.GetRandomTeam(EnemyTeam.difficultyTypes.medium);
		EnemyTeam tmpFriendlyHard = uET.GetRandomTeam(EnemyTeam.difficultyTypes.hard);
		//Get player's team

		UsersTeam uT = dataObj.GetComponentInChildren<UsersTeam>();


		// The cast truncates: a rating of 261 at 0.8 gives 208.
		int easyDificilityPts  =(int)(playerRating*easyCoef);
		int mediumDificilityPts  =(int)(playerRating*mediumCoef);
		int hardDificilityPts  =(int)(playerRating*hardCoef);
		//Clear tmp lists for new matches

		uM.ClearFriendlyMatches();
		
		//Create new matches

		Match easyMatch = new Match (1001,easyDificilityPts,tmpFriendlyEasy.GetID(),Match.matchTypes.friendly);
		// Fixed IDs 1001, 1002 and 1003 keep the friendly matches above the 1000 mark that Init
		// uses to tell them from story matches.
		uM.AddMatch(easyMatch);
		Match mediumMatch = new Match (1002,mediumDificilityPts,tmpFriendlyMedium.GetID(),Match.matchTypes.friendly);
		uM.AddMatch(mediumMatch);
		Match hardMatch = new Match (1003,hardDificilityPts,tmpFriendlyHard.GetID(),Match.matchTypes.friendly);
		uM.AddMatch(hardMatch);


	}
	
	/* When all matches are played - generate new matches. And start friendly matches renew timer */
	public void RecreateMatches(){
		
		//close matches selector if it is openned
		
		MatchesGuiSelector mT = transform.parent.GetComponentInChildren<MatchesGuiSelector>();
		// The selector is closed first so it does not show the replaced matches.
		if(mT.IsWindowOpened()){
			
			mT.CloseMatchSelector();
		}
		
		GenerateMatches();
		
		TimeControl tC = transform.parent.GetComponentInChildren<TimeControl>();	
		int newTimerID = tC.CreateGlobalTimer(Timer.timerTypes.friendlyMatches,respawTimeSec,0);
		Debug.Log("R E C R E A T I N G");
	}
	
	
	/* Player pressed skip action button for friendly matches manager */
	public void SpeedupTimer(){
		
		UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
		// Expects a friendlyMatches timer to exist.
		int tmpID = uT.GetTimerByType(Timer.timerTypes.friendlyMatches).GetTimerID();
		Debug.Log("CoDe FoR sPeEdUp 2"+uT.GetTimerByID(tmpID).GetTimerType());
		
		SpeedupControl tC = transform.parent.GetComponentInChildren<SpeedupControl>();
		tC.TryToSkip(tmpID);
		
	}


	public void TryStartMatch(int matchID){
		// When the team is not ready, the team window opens in the tired-player state instead.
		if(transform.parent.GetComponentInChildren<TeamControl>().IsReadyToMatch()){
			StartMatch(matchID);
		}else{
			Debug.LogError("Cant Start the match!");
			transform.parent.GetComponentInChildren<TeamSelectorGUI>().OpenTeam(TeamSelectorGUI.windowStates.tiredPlayer);

		}
	}

	
	/*	When user presses a button to start match. */
	public void StartMatch(int matchID){
		

		
		UsersMatches uM = dataObj.GetComponentInChildren<UsersMatches>();
		Match tmpMatch = uM.GetMatchByID(matchID);
		
		//id of attached enemy opponents teams
		int enemyTeamID = tmpMatch.GetEnemyTeamID();
		Debug.Log("Code for start match "+enemyTeamID);
		
		UsersEnemyTeams uET = dataObj.GetComponentInChildren<UsersEnemyTeams>();
		//selecting a team
		uET.SelectTeam(enemyTeamID);
		EnemyTeam selectedTeam = uET.GetTeamByID(enemyTeamID);
		// The match scene is handed its setup through these PlayerPrefs keys; Save writes them
		// before the scene changes.
		PlayerPrefs.SetInt("selectedTeam",selectedTeam.GetID());
		PlayerPrefs.SetInt("selectedTeamType",(int)selectedTeam.GetTeamType());
		PlayerPrefs.SetInt("selectedMatch",matchID);
		
		//set ratings in playerPrefs for dificulty and enemy
		UsersTeam uT = dataObj.GetComponentInChildren<UsersTeam>();
		PlayerPrefs.SetInt("selectedRating",uT.GetTeam().GetRating());
		PlayerPrefs.SetInt("selectedEnemyRating",tmpMatch.GetDificultyPts());
		PlayerPrefs.Save();
		
		SceneSelector sS = transform.parent.GetComponentInChildren<SceneSelector>();
		sS.ChangeScene(SceneSelector.sceneTypes.matchScene);
		
	}

}
