/*
 * Keeps a floating button above each building on the map. The button's type comes from the
 * building's module type and, for farms, from the farm's status. Each popup is a Popup model held
 * in currentPopups and keyed by its param, the building's module ID. CreatePopupView instantiates
 * the matching prefab one unit above the building, points its tk2d button back at a handler method
 * on this object and stores the instance as the popup's view. Handlers forward the module ID to
 * the GUI or control component for that building, UpdatePopupView refreshes on-screen numbers
 * (farm countdowns every frame), and RecreatePopup swaps a popup's type and rebuilds its view in
 * place.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupsControl : MonoBehaviour {
	
	/// <summary>
	/// Data root searched for UserModules, UserTimers and Users_resources when views are built or
	/// refreshed; the creation methods reach the same data through GUIControl.GetDataObj on the
	/// parent instead.
	/// </summary>
	[SerializeField]private Transform dataObj;
	/// <summary>
	/// Holds the FarmControl that CollectFarm and SpeedupFarm forward to.
	/// </summary>
	[SerializeField]private Transform farmControl;
	/// <summary>
	/// Holds the SpeedupControl that prices skipping the rest of a farm timer.
	/// </summary>
	[SerializeField]private Transform speedupControl;
	
	/// <summary>
	/// Model list of live popups; UpdatePopup and RecreatePopup find entries by module ID in
	/// insertion order, and Update walks it each frame. Nothing here removes entries, so a popup
	/// keeps its slot when RecreatePopup rebuilds it.
	/// </summary>
	private List<Popup> currentPopups = new List<Popup>();
	
	/// <summary>
	/// Prefabs instantiated by CreatePopupView, one per popup type; the three farm prefabs match
	/// the empty, inWork and ready farm statuses.
	/// </summary>
	[SerializeField]private GameObject coinsCollectPopup; //store instances here
	[SerializeField]private GameObject startFarm;
	[SerializeField]private GameObject speedupFarm;
	[SerializeField]private GameObject farmReady;
	[SerializeField]private GameObject viewHome;
	
	[SerializeField]private GameObject startTraining;
	[SerializeField]private GameObject startFieldTraining;
	[SerializeField]private GameObject startSchoolTraining;
	[SerializeField]private GameObject goAcademy;
	[SerializeField]private GameObject goRelax;
	
	[SerializeField]private GameObject recruitPlayers;
	
	/// <summary>
	/// Shown instead of recruitPlayers while popularity is below 5; CreatePopupView wires no button
	/// on it.
	/// </summary>
	[SerializeField]private GameObject closedMechanics;
	
	/// <summary>
	/// Offset added to the building position so each view sits one unit higher on Y, e.g. a
	/// building at (4,0,2) gets its popup at (4,1,2).
	/// </summary>
	private Vector3 defaultPosition = new Vector3(0,1,0);
	
	/// <summary>
	/// Builds popups for every building already on the map and needs a GUIControl on the parent. A
	/// farm whose status is none of empty, inWork or ready gets no popup, and a building whose
	/// module type has no case here is skipped.
	/// </summary>
	public void CreatePopups () { //call on start
		
		UserBuildings userBuildings = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<UserBuildings>();
		UserModules userModules = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<UserModules>();
		
		foreach (Building tmpBuilding in userBuildings.allBuildingsOnMap) {
			
			switch (tmpBuilding.GetModuleType()) {
			
			case Building.moduleTypes.coinsCollector:
				CreatePopup (Popup.popupTypes.coinsCollector, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.farm:
				
				// Farm popup type follows farm status: empty gives startFarm, inWork gives
				// speedupFarm with its countdown, and ready gives farmIsReady for collecting.
				if (userModules.GetFarmByID (tmpBuilding.GetModuleID()).GetFarmStatus () == Farm.farmStatuses.empty) {
					CreatePopup (Popup.popupTypes.startFarm, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				} else if (userModules.GetFarmByID (tmpBuilding.GetModuleID()).GetFarmStatus () == Farm.farmStatuses.inWork) {
					CreatePopup (Popup.popupTypes.speedupFarm, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition()); 
				} else if (userModules.GetFarmByID (tmpBuilding.GetModuleID()).GetFarmStatus () == Farm.farmStatuses.ready) {
					CreatePopup (Popup.popupTypes.farmIsReady, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				}
				
				break;
				
			case Building.moduleTypes.home:
				CreatePopup (Popup.popupTypes.viewHome, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.trainingCenter:
				CreatePopup (Popup.popupTypes.startTraining, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.field:
				CreatePopup (Popup.popupTypes.startFieldTraining, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.school:
				CreatePopup (Popup.popupTypes.startSchoolTraining, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.academy:
				CreatePopup (Popup.popupTypes.goAcademy, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.relaxZone:
				CreatePopup (Popup.popupTypes.goRelax, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.recruitingCenter:
				CreatePopup (Popup.popupTypes.recruitPlayer, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			}
		}
		
	}
	
	/// <summary>
	/// The popup must be in currentPopups before its view is built. The coinsCollector branch of
	/// CreatePopupView calls UpdatePopup, which finds the popup by scanning that list, so adding it
	/// afterwards would leave the new coin label unfilled.
	/// </summary>
	public void CreatePopup (Popup.popupTypes type, int param, Vector3 position) {
		Popup newPopup = new Popup(type, param, position);
		currentPopups.Add (newPopup);
		
		CreatePopupView (newPopup);
		
	}
	
	/// <summary>
	/// Single-building form of CreatePopups with the same type mapping, for one building at a time.
	/// It creates a new popup on each call, so calling it twice for one building leaves two popups
	/// with the same module ID.
	/// </summary>
	public void InitPopup ( Building tmpBuilding  ) {
		
		UserBuildings userBuildings = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<UserBuildings>();
		UserModules userModules = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<UserModules>();
		
		
			switch (tmpBuilding.GetModuleType()) {
				
			case Building.moduleTypes.coinsCollector:
				CreatePopup (Popup.popupTypes.coinsCollector, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.farm:
				
					if (userModules.GetFarmByID (tmpBuilding.GetModuleID()).GetFarmStatus () == Farm.farmStatuses.empty) {
						CreatePopup (Popup.popupTypes.startFarm, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
					} else if (userModules.GetFarmByID (tmpBuilding.GetModuleID()).GetFarmStatus () == Farm.farmStatuses.inWork) {
						CreatePopup (Popup.popupTypes.speedupFarm, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition()); 
					} else if (userModules.GetFarmByID (tmpBuilding.GetModuleID()).GetFarmStatus () == Farm.farmStatuses.ready) {
						CreatePopup (Popup.popupTypes.farmIsReady, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
					}
				break;
				
			case Building.moduleTypes.home:
				CreatePopup (Popup.popupTypes.viewHome, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.trainingCenter:
				CreatePopup (Popup.popupTypes.startTraining, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.field:
				CreatePopup (Popup.popupTypes.startFieldTraining, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.school:
				CreatePopup (Popup.popupTypes.startSchoolTraining, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.academy:
				CreatePopup (Popup.popupTypes.goAcademy, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			case Building.moduleTypes.relaxZone:
				CreatePopup (Popup.popupTypes.goRelax, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
								
				case Building.moduleTypes.recruitingCenter:
				CreatePopup (Popup.popupTypes.recruitPlayer, tmpBuilding.GetModuleID(), tmpBuilding.GetPosition());
				break;
				
			}
		
	}
	
	//create object with value => instance
	public void CreatePopupView (Popup tmpPopup) {
		// Each case instantiates its prefab at the building position plus defaultPosition, points
		// the tk2d button at this object with a handler name and the module ID as param, and
		// stores the view on the popup. messageName must match a method on this class that takes
		// an int, e.g. "CollectFarm" receives the farm's module ID.
		GameObject newPopupView = null;
		
		// Supplies the language control passed to each view's LangInit; cases that skip
		// SetLangControl don't require a LangInit on their prefab.
		gui_manager g = transform.parent.GetComponent<gui_manager>();

		switch (tmpPopup.GetPopupType()) {
			
			case Popup.popupTypes.coinsCollector:
			
				
				newPopupView = GameObject.Instantiate(coinsCollectPopup, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite coinsButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					coinsButton.targetObject = gameObject;
					coinsButton.messageName = "CoinsCollectorPressed";
					coinsButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
				
				// Fills the coin label at creation, since Update refreshes only speedup farm
				// popups.
				UpdatePopup (tmpPopup.GetParam());
				
				break;
				
			case Popup.popupTypes.startFarm:
					
				newPopupView = GameObject.Instantiate(startFarm, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite startFarmButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					startFarmButton.targetObject = gameObject;
					startFarmButton.messageName = "StartFarming";
					startFarmButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
				
				break;
					
					case Popup.popupTypes.speedupFarm:
				
					newPopupView = GameObject.Instantiate(speedupFarm, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpSFButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpSFButton.targetObject = gameObject;
					tmpSFButton.messageName = "SpeedupFarm";
					tmpSFButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
				
				break;
				
				
				case Popup.popupTypes.farmIsReady:
				
					newPopupView = GameObject.Instantiate(farmReady, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpRButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpRButton.targetObject = gameObject;
					tmpRButton.messageName = "CollectFarm";
					tmpRButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
					// Writes the amount ready to collect into the child named "crates", taken from
					// CollectResource(false) on the farm whose ID is the button param.
					foreach (Transform trans in newPopupView.GetComponentsInChildren<Transform>()) {
						if (trans.name == "crates") {
							UserModules modules_tmp = dataObj.GetComponentInChildren<UserModules>();
							Farm user_farm = modules_tmp.GetFarmByID(tmpRButton.param);
							trans.GetComponent<tk2dTextMesh>().text = user_farm.CollectResource(false).GetValue().ToString();
						}
					}
				
				break;
			
			case Popup.popupTypes.viewHome:
				
				newPopupView = GameObject.Instantiate(viewHome, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpHButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpHButton.targetObject = gameObject;
					tmpHButton.messageName = "OpenHome";
					tmpHButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
				
				break;
					
			case Popup.popupTypes.startTraining:
				
				newPopupView = GameObject.Instantiate(startTraining, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpTButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpTButton.targetObject = gameObject;
					tmpTButton.messageName = "StartTraining";
					tmpTButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
				
				break;
				
			case Popup.popupTypes.startFieldTraining:
				
				newPopupView = GameObject.Instantiate(startFieldTraining, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpTFButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpTFButton.targetObject = gameObject;
					// Field and school training popups go to the same StartTraining handler as the
					// training center; only the module ID tells them apart.
					tmpTFButton.messageName = "StartTraining";
					tmpTFButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
				
				break;
				
			case Popup.popupTypes.startSchoolTraining:
				
				newPopupView = GameObject.Instantiate(startSchoolTraining, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpTSButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpTSButton.targetObject = gameObject;
					tmpTSButton.messageName = "StartTraining";
					tmpTSButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
				
				break;
				
			case Popup.popupTypes.goAcademy:
				
				newPopupView = GameObject.Instantiate(goAcademy, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpTAButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpTAButton.targetObject = gameObject;
					tmpTAButton.messageName = "GoAcademy";
					tmpTAButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
				
				break;
				
			case Popup.popupTypes.goRelax:
				
				newPopupView = GameObject.Instantiate(goRelax, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpTRButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpTRButton.targetObject = gameObject;
					tmpTRButton.messageName = "GoRelax";
					tmpTRButton.param = tmpPopup.GetParam();
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
				
				break;
				
				case Popup.popupTypes.recruitPlayer:
				
				Users_resources o_tmp = dataObj.GetComponentInChildren<Users_resources>();
				// Recruiting stays locked below 5 popularity: at 4 the closedMechanics prefab
				// appears with no handler, and at 5 or more the recruitPlayers prefab opens the
				// cards manager.
				if (o_tmp.GetResourceValue(Resource.resourcesTypes.popularity) < 5) {
					newPopupView = GameObject.Instantiate(closedMechanics, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
				} else {
					newPopupView = GameObject.Instantiate(recruitPlayers, tmpPopup.GetPosition()+defaultPosition, Quaternion.identity) as GameObject;
					tk2dButtonOneSprite tmpTOButton = newPopupView.GetComponent<tk2dButtonOneSprite>();
					tmpTOButton.targetObject = gameObject;
					tmpTOButton.messageName = "OpenCardsManager";
					tmpTOButton.param = tmpPopup.GetParam();
				}
				
					// Both branches store the view and set its language, so both prefabs need a
					// LangInit.
					tmpPopup.SetView(newPopupView);
					newPopupView.GetComponent<LangInit>().SetLangControl(g.GetLangControl());
				
				break;
			
		}
		
		// Every popup type made by CreatePopups or InitPopup has a case above, so newPopupView is
		// set by this point and gets parented under this object.
		newPopupView.transform.parent = gameObject.transform;
		
		return;
	}
	
	//update
	public void UpdatePopupView (Popup tmpPopup) {
		
		// Only coin collector and speedup farm popups have text to refresh; other types pass
		// through unchanged. Labels are found by child name, so prefab child names must match the
		// strings below.
		GameObject tmpPView = tmpPopup.GetView();
		UserModules modules_tmp = dataObj.GetComponentInChildren<UserModules>();
		
		switch (tmpPopup.GetPopupType()) {
			
		case Popup.popupTypes.coinsCollector:
			
			// GetComponentsInChildren includes the view root itself; the label named "coins" gets
			// the collector's current coin value.
			foreach (Transform trans in tmpPopup.GetView().GetComponentsInChildren<Transform>()) {
				if (trans.name == "coins") {
					trans.GetComponent<tk2dTextMesh>().text = modules_tmp.GetCoinsCollectorByID(tmpPopup.GetParam()).GetCoinsValue().ToString();
				}
			}
			
			break;
			
		
				
			case Popup.popupTypes.speedupFarm:
				
				// The farm is found through the button's param, which CreatePopupView set to the
				// same module ID as the popup's param.
				Farm user_farm =  modules_tmp.GetFarmByID(tmpPView.GetComponent<tk2dButtonOneSprite>().param);
				
				UserTimers timer_tmp = dataObj.GetComponentInChildren<UserTimers>();
				
				// Remaining timer seconds, split into whole hours, minutes and seconds by
				// truncation: 3725.4 gives 1 h, (3725.4 - 3600)/60 = 2 min, and 3725.4 - 120 -
				// 3600 = 5 s.
				float tmpT = timer_tmp.GetTimerSeconds (user_farm.GetActiveTimerID(), true);
				
				int tmpHours = (int) (tmpT/3600f);
				int tmpMin = (int)((tmpT - tmpHours*3600)/60f);
				int tmpSec = (int)(tmpT - tmpMin * 60 - tmpHours*3600);
				
				foreach (Transform trans in tmpPopup.GetView().GetComponentsInChildren<Transform>()) {
					if (trans.name == "h") {
						tk2dTextMesh hours = trans.GetComponent<tk2dTextMesh>();
						hours.text = tmpHours.ToString();
					} else if (trans.name == "m") {
						tk2dTextMesh min = trans.GetComponent<tk2dTextMesh>();
						min.text = tmpMin.ToString();
					} else if (trans.name == "s") {
						tk2dTextMesh sec = trans.GetComponent<tk2dTextMesh>();
						sec.text = tmpSec.ToString();
					} else if (trans.name == "skipcost") {
						tk2dTextMesh sec = trans.GetComponent<tk2dTextMesh>();
						SpeedupControl speedupScript = speedupControl.GetComponent<SpeedupControl>();
						// The skip price comes from SpeedupControl for the remaining seconds, cut
						// down to an int, and the farm timer type. Because Update refreshes this
						// view every frame, the price follows the countdown.
						sec.text = speedupScript.GetSkipCost((int)tmpT, Timer.timerTypes.farmTimer).ToString();
					}
				}
				
				
				break;
		}
		
	}
	
	
	/// <summary>
	/// Private, so it is reached by the button message name wired in CreatePopupView rather than by
	/// calls from other classes; collection itself goes to CoinsCollectorControl under the scene
	/// object.
	/// </summary>
	private void CoinsCollectorPressed (int moduleID) {
		
		transform.parent.GetComponent<GUIControl>().GetSceneObj().GetComponentInChildren<CoinsCollectorControl>().CollectCoins( moduleID );
		
	}
	
	//control of popups sections
	public void StartFarming ( int moduleID ) { //farm area
		
		// Opens the farm window for this module; the popup stays a startFarm popup until
		// RecreatePopup changes it.
		transform.parent.GetComponentInChildren<FarmGuiControl>().OpenFarm ( moduleID );
		
		return;
	}
	public void CollectFarm ( int moduleID) {
		// Crates are collected first, then the popup turns back into startFarm; RecreatePopup
		// destroys the ready view along with the crate count it showed.
		farmControl.GetComponentInChildren<FarmControl>().CollectCrates( moduleID );
		RecreatePopup(moduleID, Popup.popupTypes.startFarm);
		return;
	}
	
	public void OpenHome (int moduleID) { //home module
		
		transform.parent.GetComponentInChildren<HomeGuiControl>().OpenHome (moduleID);
		
		return;
	}
	
	public void SpeedupFarm (int moduleID) {
		// Only forwards the speedup to FarmControl; this popup's view isn't rebuilt here.
		farmControl.GetComponentInChildren<FarmControl>().SpeedupFarm(moduleID);
	}
	
	///training area
	public void StartTraining (int moduleID) {
		
		TrainCenterGuiControl train = transform.parent.GetComponentInChildren<TrainCenterGuiControl>();
		UserModules modules_tmp = transform.parent.GetComponent<GUIControl>().GetDataObj().GetComponentInChildren<UserModules>();
		
		// All three training popup types end here, and the module ID is the only value passed on.
		train.CheckForUpgradedPlayer(moduleID);
		
	}
	
	public void GoAcademy (int moduleID) {
		Debug.Log("Go academy "+moduleID); 
		transform.parent.GetComponentInChildren<AcademyGuiControl>().OpenAcademy(moduleID);
	}
	
	public void GoRelax (int moduleID) {
		Debug.Log("Go Relax "+moduleID); 
		transform.parent.GetComponentInChildren<RelaxZoneGuiControl>().OpenRelaxZone(moduleID);
	}
	
	public void OpenCardsManager (int moduleID) {
		Debug.Log("Code for OpenCardsManager "+moduleID);
		// Reached only from the recruitPlayers prefab; the locked closedMechanics view has no
		// button wired to it.
		transform.parent.GetComponentInChildren<SelectionGuiControl>().OpenSelection(moduleID);
	}
	
	/// <summary>
	/// Refreshes only the first popup whose param equals moduleID, then stops; with no match
	/// nothing happens. For types other than coin collector and speedup farm the refresh changes
	/// nothing.
	/// </summary>
	public void UpdatePopup (int moduleID) { //update popup for coins and farms
		foreach (Popup popupObj in currentPopups) {
			if (popupObj.GetParam () == moduleID) {
				UpdatePopupView (popupObj);
				break;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds every popup with this module ID under the new type, keeping the same Popup object
	/// and list slot. CreatePopupView doesn't add to currentPopups, so rebuilding inside the
	/// foreach keeps the enumeration valid; going through CreatePopup here would change the list
	/// mid-loop and throw.
	/// </summary>
	public void RecreatePopup (int moduleID, Popup.popupTypes type) {
		foreach (Popup popupObj in currentPopups) {
			if (popupObj.GetParam () == moduleID) {
				// The old view is destroyed before CreatePopupView instantiates and assigns the
				// new one.
				GameObject.Destroy(popupObj.GetView());
				popupObj.SetType(type);
				CreatePopupView(popupObj);
			}
		}
	}
	
	// Update is called once per frame
	void Update () { //update popups
		
		// Only speedup farm popups show a live countdown, so only they are refreshed every frame;
		// coin labels change through UpdatePopup calls.
		foreach (Popup currentPopup in currentPopups) {
			if (currentPopup.GetPopupType() == Popup.popupTypes.speedupFarm) {
				UpdatePopupView(currentPopup);
			}
		}
		
	}
}
