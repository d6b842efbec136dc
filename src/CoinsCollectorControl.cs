/*
 * Manages the coin collector modules stored in the data object. It starts or reattaches their
 * global respawn timers, turns collected coins into gold, and forces collectors into the reward
 * state. Each frame, Update checks every collector that is in respawn and still has a live timer.
 * It recomputes that collector's coin value from popularity and the timer's seconds, and refreshes
 * the module's popup only when the value has changed. CollectCoins needs a nonzero coin value and
 * a successful gold add before it touches any timer or status, so a failed add leaves the
 * collector as it was.
 */
using UnityEngine;

public class CoinsCollectorControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	public void StartCoinsTimer(CoinsCollector coinsCollector){

		// The timer is created with the collector's module ID, and the returned ID is stored on
		// the collector so that Update and CollectCoins can find the timer later.
		TimeControl tC = transform.parent.GetComponentInChildren<TimeControl>();
		int timerID = tC.CreateGlobalTimer(Timer.timerTypes.coinsCollector,coinsCollector.GetRespawnTime(),coinsCollector.GetModuleID());

		coinsCollector.SetTimerID(timerID);
	}


	/// <summary>
	/// Unlike StartCoinsTimer, this only reattaches an existing timer ID and creates no timer.
	/// </summary>
	public void SetTimer(CoinsCollector coinsCollector,int timerID){

		coinsCollector.SetTimerID(timerID);

	}

	/*	Collecting coins in the coins collector	*/
	public void CollectCoins(int moduleID){
		
		Users_resources resources = dataObj.GetComponentInChildren<Users_resources>();
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		CoinsCollector coinsCollector = userModules.GetCoinsCollectorByID(moduleID);
		
		ResourcesControl resCont = transform.parent.GetComponentInChildren<ResourcesControl>();
		
		// A zero value returns before any gold add or timer change, so collecting an empty
		// collector does not restart its respawn.
		if(coinsCollector.GetCoinsValue() == 0){
			Debug.Log("Nothing to handle");
			return;}


		// Gold is credited first, and the collector is reset and retimed only when TryAddResources
		// reports success.
		if(resCont.TryAddResources(Resource.resourcesTypes.gold,coinsCollector.GetCoinsValue())){

			TimeControl tC = transform.parent.GetComponentInChildren<TimeControl>();

			// In the collectReward state the earlier timer is left alone. Otherwise the old timer
			// is removed only if UserTimers still holds its ID.
			if(coinsCollector.GetStatus() == CoinsCollector.statusType.collectReward){
				Debug.LogError("Freee collect");
			} else {
				UserTimers uT = dataObj.GetComponentInChildren<UserTimers>();
				if(uT.isTimerExist(coinsCollector.GetTimerID())){
					tC.RemoveTimer(coinsCollector.GetTimerID());
				}

			}

			// Coins are reset, a new respawn timer is created and its ID stored, and then the
			// status goes back to inRespawn so that Update tracks the collector again.
			coinsCollector.ResetCoins();
			int timerID = tC.CreateGlobalTimer(Timer.timerTypes.coinsCollector,coinsCollector.GetRespawnTime(),coinsCollector.GetModuleID());
			coinsCollector.SetTimerID(timerID);
			coinsCollector.SetStatus(CoinsCollector.statusType.inRespawn);

		}

		
	}

	/*	Change CoinsCollector status to spesified status	*/
	public void SetStatus(int moduleID, CoinsCollector.statusType status){

		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		CoinsCollector coinsCollector = userModules.GetCoinsCollectorByID(moduleID);

		coinsCollector.SetStatus(status);


	}
	// Update is called once per frame
	void Update () {
		//get resources
		Users_resources resources = dataObj.GetComponentInChildren<Users_resources>();
		// UserTimers, Users_resources and UserModules are fetched once per frame and shared by
		// every collector checked in the loop below.
		UserTimers timers = dataObj.GetComponentInChildren<UserTimers>();

		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

		//For all coins collectors in the base	
		foreach(CoinsCollector cC in userModules.allCoinsCollectors){

			//Check if they are in respawn status and have attached timer
			if(cC.GetStatus() == CoinsCollector.statusType.inRespawn && timers.isTimerExist(cC.GetTimerID())){

				//Get coins value
				int newValue = cC.CalculateCoinsValue(resources.GetResourceValue(Resource.resourcesTypes.popularity),timers.GetTimerSeconds(cC.GetTimerID(),false));

				//If changed show popup
				if(cC.GetLastCoinsValue() != newValue){
					// The popup refresh and SetOldCoinsValue run only on a change. Storing the new
					// value stops the same change from firing again next frame.
					transform.parent.GetComponentInChildren<PopupsControl>().UpdatePopup(cC.GetModuleID());
					cC.SetOldCoinsValue(newValue);
				}


			}


		}
		
	}

	/// <summary>
	/// For an existing coin collector module, sets the maximum reward and the collectReward state;
	/// unknown IDs are ignored. No popup is refreshed here.
	/// </summary>
	public void RecreateCoinsCollector(int moduleID){
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

		if(userModules.IsModuleExist(Module.modulesTypes.coinsCollector,moduleID)){
			CoinsCollector tmpCoinsCollector = userModules.GetCoinsCollectorByID(moduleID);
			tmpCoinsCollector.SetMaxReward();
			tmpCoinsCollector.SetStatus(CoinsCollector.statusType.collectReward);
		}

	}

	/// <summary>
	/// Makes the same state change as RecreateCoinsCollector, then refreshes that module's popup.
	/// </summary>
	public void StopCoinsCollector(int moduleID){

	Debug.Log ("Stopping coins collector!");
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

		if(userModules.IsModuleExist(Module.modulesTypes.coinsCollector,moduleID)){
			CoinsCollector tmpCoinsCollector = userModules.GetCoinsCollectorByID(moduleID);
			tmpCoinsCollector.SetMaxReward();
			tmpCoinsCollector.SetStatus(CoinsCollector.statusType.collectReward);
			transform.parent.GetComponentInChildren<PopupsControl>().UpdatePopup(moduleID);
		}
		
	}



}
