using UnityEngine;

/// <summary>
/// Root of the club home scene: gives the data object to the GUI (GUIControl.GetDataObj) and starts
/// the base. Controllers are its children, the GUI object with the window controllers is a child,
/// so every part is found with GetComponentInChildren.
/// </summary>
public class SceneControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	public GameObject GetDataObj(){
		return dataObj;
	}

	/// <summary>
	/// Saved data first (with the team's rating from the loaded line-up); buildings before their popups; coins collectors before the popups that
	/// show their coins; the message last, as it opens a window.
	/// </summary>
	private void Start () {
		GetComponentInChildren<SaveLoadControl>().LoadData();
		dataObj.GetComponentInChildren<UsersTeam>().UpdateRaiting();

		GameObject.Find("languageControl").GetComponent<langControl>().SetLanguage();

		BuildingsControl buildingsControl = GetComponentInChildren<BuildingsControl>();
		foreach(Building building in dataObj.GetComponentInChildren<UserBuildings>().allBuildingsOnMap){
			buildingsControl.CreateBuilding(building);
		}

		StartCoinsCollectors();

		GetComponentInChildren<PopupsControl>().CreatePopups();
		GetComponentInChildren<ResourcePanelGUIControl>().CreateResourcePanel();
		GetComponentInChildren<OnScreenButtonsControl>().CreateOnScreenButtons();

		UserTimers userTimers = dataObj.GetComponentInChildren<UserTimers>();
		int friendlyTimerID = -1;
		if(userTimers.isTimerTypeExist(Timer.timerTypes.friendlyMatches)){
			friendlyTimerID = userTimers.GetTimerByType(Timer.timerTypes.friendlyMatches).GetTimerID();
		}
		GetComponentInChildren<FriendlyMatchesControl>().Init(friendlyTimerID);

		GetComponentInChildren<ActionsControl>().CheckForAction();
		GetComponentInChildren<MessagesControl>().CreateMessage();
	}

	/// <summary>
	/// A collector saved with its reward waiting gets the reward back (the coins are not saved); one
	/// in respawn is linked to its saved timer, or starts a new one.
	/// </summary>
	private void StartCoinsCollectors(){
		CoinsCollectorControl coinsControl = GetComponentInChildren<CoinsCollectorControl>();
		UserTimers userTimers = dataObj.GetComponentInChildren<UserTimers>();

		foreach(CoinsCollector cc in dataObj.GetComponentInChildren<UserModules>().GetCoinsCollectors()){
			if(cc.GetStatus() == CoinsCollector.statusType.collectReward){
				coinsControl.RecreateCoinsCollector(cc.GetModuleID());
				continue;
			}

			Timer savedTimer = null;
			foreach(Timer t in userTimers.GetTimersByType(Timer.timerTypes.coinsCollector)){
				if(t.GetParam() == cc.GetModuleID()){
					savedTimer = t;
				}
			}

			if(savedTimer != null){
				coinsControl.SetTimer(cc, savedTimer.GetTimerID());
			} else {
				coinsControl.StartCoinsTimer(cc);
			}
		}
	}
}
