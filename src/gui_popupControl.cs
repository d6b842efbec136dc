/*
 * Keeps popups above the harbor berths, tracked by berth index, choosing each one's prefab from
 * the berth's ship state or berth status and wiring its buttons back to handler methods on this
 * object. RecreatePopup is the main entry: it destroys the berth's current popup, reads user_ships
 * and user_berths from the data object and calls CreatePopup, which instantiates the view and
 * records a CreatedPopup in allPopups. Button handlers such as GoInTrip, CancelBerthBuilding,
 * ConfirmBerthBuilding and OpenBerth change game state through sibling controls and then call
 * RecreatePopup so the popup shows the new state. Update rewrites the speed-up cost on speed-up
 * popups each frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class gui_popupControl : MonoBehaviour {

	[SerializeField]
	private GameObject createNewBerth;
	[SerializeField]
	private GameObject selectBerth;
	[SerializeField]
	private GameObject addShip;
	[SerializeField]
	private GameObject startTrip;
	[SerializeField]
	private GameObject speedUpTrip;
	[SerializeField]
	private GameObject pplLoading;
	[SerializeField]
	private GameObject cargoLoading;
	[SerializeField]
	private GameObject acceptTrip;
	[SerializeField]
	private GameObject returning;
	[SerializeField]
	private GameObject collectReward;
	[SerializeField]
	private GameObject acceptBerthBuilding;
	[SerializeField]
	private GameObject openBerth;
	[SerializeField]
	private GameObject dataObj;
	[SerializeField]
	private Vector3 defaultPos;
	/// <summary>
	/// A popup's position is defaultPos + berthLength * berth index; with defaultPos (0,2,0) and
	/// berthLength (3,0,0), berth 2 lands at (6,2,0).
	/// </summary>
	[SerializeField]
	private Vector3 berthLength;
	[SerializeField]
	private GameObject controlObj;

	public enum popupTypes {createBerth, selectBerth, openBerth, add_ship, start_ppl_trip, speedupTrip, loading, acceptTrip, returning, collectReward, acceptBerthBuilding, unassigned};
	/// <summary>
	/// Searched front to back by berth index, so lookups return the first entry for a berth.
	/// </summary>
	private List<CreatedPopup> allPopups = new List<CreatedPopup>();
	private struct CreatedPopup
	{
		public int berthID;
		public int shipID;
		public GameObject popupRender;
		public popupTypes type;
		public CreatedPopup(int tmp_berthID, GameObject popupObj, popupTypes tmp_type, int tmp_shipID) {
			Debug.Log ("Saving popup " + tmp_berthID+tmp_type);
			berthID = tmp_berthID;
			popupRender = popupObj;
			type = tmp_type;
			shipID = tmp_shipID;
		}
	}

	//function create new popups
	public void CreatePopup(int berthPosition, int shipID, popupTypes popupType) {
		// popupClone starts null; popupTypes.unassigned has no case, so it also ends with a
		// recorded entry holding a null view.
		GameObject popupClone = null;
		Debug.Log ("popup created "+popupType+" berth "+berthPosition+" ship "+shipID);
		switch (popupType) {
		case popupTypes.createBerth:
			// No messageName is set for this button, so the prefab's own message name is kept;
			// only the target and the berth index are filled in.
			popupClone = Instantiate (createNewBerth, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			tk2dButtonParam btnPram = popupClone.GetComponent<tk2dButtonParam>();
			btnPram.targetObject = gameObject;
			btnPram.param = berthPosition;

			Transform[] resTransform=popupClone.GetComponentsInChildren<Transform>();
			foreach (Transform data in resTransform) {
				if (data.name=="gold") {
					// Gold and reputation costs for this berth both come from GetBerthAccessValue.
					data.GetComponent<tk2dTextMesh>().text = dataObj.GetComponent<user_berths>().GetBerthAccessValue(berthPosition,user_resources.resTypes.gold).ToString();
				} else if (data.name=="reputation"){
					data.GetComponent<tk2dTextMesh>().text = dataObj.GetComponent<user_berths>().GetBerthAccessValue(berthPosition,user_resources.resTypes.reputation).ToString();
				}
			}
			break;
		case popupTypes.selectBerth:
			popupClone = Instantiate (selectBerth, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			tk2dButtonParam btnPram2 = popupClone.GetComponent<tk2dButtonParam>();
			btnPram2.targetObject = gameObject;
			btnPram2.messageName = "StartSelectingBerth";
			btnPram2.param = berthPosition;
			break;
		case popupTypes.acceptBerthBuilding:
			popupClone = Instantiate (acceptBerthBuilding, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			
			Transform[] resTransform4=popupClone.GetComponentsInChildren<Transform>();
			foreach (Transform data in resTransform4) {
				if (data.gameObject.name == "no") {
					tk2dButtonParam btnPram3 = data.gameObject.GetComponent<tk2dButtonParam>();
					btnPram3.targetObject = gameObject;
					btnPram3.messageName = "CancelBerthBuilding";
				}
				if (data.gameObject.name == "yes") {				
					tk2dButtonParam btnPram3 = data.gameObject.GetComponent<tk2dButtonParam>();
					btnPram3.targetObject = gameObject;
					btnPram3.messageName = "ConfirmBerthBuilding";
				}
			}
			break;
		case popupTypes.openBerth:
			popupClone = Instantiate (openBerth, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			tk2dButtonParam btnPram4 = popupClone.GetComponent<tk2dButtonParam>();
			btnPram4.targetObject = gameObject;
			btnPram4.param = berthPosition;
			break;
		case popupTypes.add_ship:
			// Unlike the other cases, this clone is not parented to this object and stays at the
			// scene root.
			popupClone = Instantiate (addShip, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			tk2dButtonParam tk2dParam = popupClone.GetComponent<tk2dButtonParam>();
			tk2dParam.targetObject = gameObject;
			tk2dParam.messageName = "AddShipInBerth";
			tk2dParam.param = berthPosition;
			break;
		case popupTypes.start_ppl_trip:
			popupClone = Instantiate (startTrip, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			tk2dButtonParam btnParam = popupClone.GetComponent<tk2dButtonParam>();
			btnParam.targetObject = gameObject;
			btnParam.messageName = "StartPPLTrip";
			// The parameter is the ship ID, so StartPPLTrip receives a ship, not a berth.
			btnParam.param = shipID;
			break;
		case popupTypes.speedupTrip:
			popupClone = Instantiate (speedUpTrip, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			tk2dButtonParam btnParam2 = popupClone.GetComponent<tk2dButtonParam>();
			btnParam2.targetObject = gameObject;
			btnParam2.messageName = "SpeedupTrip";
			btnParam2.param = shipID;
			break;
		case popupTypes.loading:
			user_ships user_ships = dataObj.GetComponent<user_ships> ();
			// Only the people and cargo branches create a view; for unassigned ships popupClone
			// stays null and a null entry is still recorded below.
			Debug.Log ("Ship is "+user_ships.GetShipType (shipID));
			// The ship's workplace picks the loading view; only the people view has its text and
			// icons filled in.
			switch (user_ships.GetShipType (shipID)) {
			case shipClass.shipWorkplaces.people:
				popupClone = CreatePopupView (pplLoading, berthPosition);
				Transform[] pplTransform=popupClone.GetComponentsInChildren<Transform>();
				foreach (Transform data in pplTransform) {
					if (data.gameObject.name == "berth_ppl_need") {
						tk2dTextMesh tk2dtext = data.GetComponent<tk2dTextMesh>();
						// The first reserved slot's count is shown as the number of people needed.
						tk2dtext.text = user_ships.GetShipByID (shipID).slotsReserved [0].count.ToString ();
					} else if (data.gameObject.name == "berth_ppl_now") {
						tk2dTextMesh tk2dtext = data.GetComponent<tk2dTextMesh>();
						user_humans user_humans = dataObj.GetComponent<user_humans>();
						user_trips user_trips = dataObj.GetComponent<user_trips>();
						// People already present are counted by this berth and by the place of the
						// trip bound to this ship.
						int countHumans = user_humans.GetHumansCountByPlaces(berthPosition,user_trips.GetTripInfoByShipID(shipID).GetPlace());
						tk2dtext.text = countHumans.ToString();
					} else if (data.gameObject.name == "icon") {
						user_trips user_trips=dataObj.GetComponent<user_trips>();
						tk2dSprite tk2dcon=data.GetComponent<tk2dSprite>();
						tk2dcon.SetSprite(user_trips.GetTripSmIcon(user_trips.GetTripIDByShip(shipID)));
					} else if (data.gameObject.name == "icon1") {
						user_trips user_trips=dataObj.GetComponent<user_trips>();
						tk2dSprite tk2dcon=data.GetComponent<tk2dSprite>();
						user_resources user_resources=dataObj.GetComponent<user_resources>();
						tk2dcon.SetSprite(user_resources.GetElementByType(user_ships.GetShipByID(shipID).slotsReserved[0].type).GetIcon());
					}
				}
				break;
			case shipClass.shipWorkplaces.cargo:
				popupClone = CreatePopupView (cargoLoading, berthPosition);
				break;
			case shipClass.shipWorkplaces.unassigned:
				Debug.LogError("Unknown ship type");
				break;
			default:
				Debug.LogError ("Unhanled ship type");
				break;
			}
			break;
		case popupTypes.acceptTrip:
			popupClone = CreatePopupView(acceptTrip, berthPosition);
			tk2dButtonParam btnParam3 = popupClone.GetComponent<tk2dButtonParam>();
			btnParam3.targetObject = gameObject;
			btnParam3.messageName = "GoInTrip";
			btnParam3.param = shipID;
			break;
		case popupTypes.returning:
			popupClone = Instantiate (returning, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			break;
		case popupTypes.collectReward:
			popupClone = Instantiate (collectReward, defaultPos+berthLength*berthPosition, Quaternion.identity) as GameObject;
			popupClone.transform.parent=gameObject.transform;
			// As in createBerth, no messageName is set, so the prefab's own name is kept; the
			// parameter is the ship ID.
			popupClone.GetComponent<tk2dButtonParam>().targetObject = gameObject;
			tk2dButtonParam btnParam4 = popupClone.GetComponent<tk2dButtonParam>();
			btnParam4.param = shipID;
			Transform[] rewData = popupClone.GetComponentsInChildren<Transform>();
			foreach (Transform data in rewData) {
				if (data.gameObject.name == "xp") {
					tk2dTextMesh tk2dtext = data.GetComponent<tk2dTextMesh>();
					tk2dtext.text=dataObj.GetComponent<user_trips>().GetTripInfoByShipID(shipID).GetXPReward().ToString();
				}
				if (data.gameObject.name == "gold") {
					tk2dTextMesh tk2dtext = data.GetComponent<tk2dTextMesh>();
					tk2dtext.text=dataObj.GetComponent<user_trips>().GetTripInfoByShipID(shipID).GetGoldReward().ToString();
				}
			}
			break;
		}
		// An entry is added even when popupClone is null.
		CreatedPopup tmpCpopup = new CreatedPopup (berthPosition, popupClone, popupType, shipID);
		allPopups.Add (tmpCpopup);
	}

	public void RecreatePopup(int berthPos) {
		//first delete old popup
		DestroyPopup (berthPos);
		//then create new popup (check actual data)
		user_ships user_ships = dataObj.GetComponent<user_ships> ();
		user_berths user_berths = dataObj.GetComponent<user_berths> ();
		Debug.Log ("Recreating popup in berth " + berthPos + " state " + user_berths.userBerths [berthPos].GetBerthStatus ());
		// With ships in the berth, the active ship's state picks the popup; preparingTrip,
		// movingForward and inTrip all show speedupTrip, and a state not listed here creates no
		// popup.
		if (user_ships.GetShipsCount(berthPos) > 0) {
			//trip has been created - return information about trip
			int shipID = user_ships.GetActiveShipByBerth (berthPos);
			shipClass.shipStates tmpShipState = user_ships.GetShipState (shipID);
			if (tmpShipState == shipClass.shipStates.preparingTrip) {
				CreatePopup(berthPos, shipID, popupTypes.speedupTrip);
			} else if (tmpShipState == shipClass.shipStates.movingForward) {
				CreatePopup(berthPos, shipID, popupTypes.speedupTrip);
			} else if (tmpShipState == shipClass.shipStates.inTrip) {
				CreatePopup(berthPos, shipID, popupTypes.speedupTrip);
			} else if (tmpShipState == shipClass.shipStates.loading) {
				CreatePopup(berthPos, shipID, popupTypes.loading);
			} else if (tmpShipState == shipClass.shipStates.acceptTripWaiting) {
				CreatePopup(berthPos, shipID, popupTypes.acceptTrip);
			} else if (tmpShipState == shipClass.shipStates.inReward) {
				CreatePopup(berthPos, shipID, popupTypes.collectReward);
			} else if (tmpShipState == shipClass.shipStates.inBerth) {
				CreatePopup(berthPos, shipID, popupTypes.start_ppl_trip);
			} else if (tmpShipState == shipClass.shipStates.returningWaiting) {
				CreatePopup(berthPos, shipID, popupTypes.returning);
			}			
		} else if (user_ships.GetShipsCount (berthPos) == 0) {
			if (user_berths.userBerths [berthPos].GetBerthStatus () == local_berthclass.berthStatuses.empty) {
				//no ships - create ship or signboard
				CreatePopup(berthPos, -1, popupTypes.add_ship);
			} else if (user_berths.userBerths [berthPos].GetBerthStatus () == local_berthclass.berthStatuses.unselected) {
				CreatePopup(berthPos, -1, popupTypes.selectBerth);
			} else if (user_berths.userBerths [berthPos].GetBerthStatus () == local_berthclass.berthStatuses.preview) {
				CreatePopup(berthPos, -1, popupTypes.acceptBerthBuilding);
			} else if (user_berths.userBerths [berthPos].GetBerthStatus () == local_berthclass.berthStatuses.sale) {
				CreatePopup(berthPos, -1, popupTypes.createBerth);
			} else if (user_berths.userBerths [berthPos].GetBerthStatus () == local_berthclass.berthStatuses.building) {
				// A building berth shows the selectBerth popup.
				Debug.Log("Code for SpeedUp");
				CreatePopup(berthPos, -1, popupTypes.selectBerth);
			} else if (user_berths.userBerths [berthPos].GetBerthStatus () == local_berthclass.berthStatuses.closed) {
				Debug.Log("Code for CLOSED");
				CreatePopup(berthPos, -1, popupTypes.openBerth);
			}
		}

	}

	private GameObject CreatePopupView(GameObject templateObj, int berthID){
		GameObject popupClone = Instantiate (templateObj, defaultPos+berthLength*berthID, Quaternion.identity) as GameObject;
		popupClone.transform.parent=gameObject.transform;
		return popupClone;
	}

	private GameObject GetPopupView(int berthID){
		// Returns the first matching view, or logs an error and returns null.
		foreach (CreatedPopup data in allPopups) {
			if (data.berthID == berthID) {
				return data.popupRender;
			}
		}
		Debug.LogError ("Cant find popup view");
		return null;
	}

	private CreatedPopup GetPopupByBerth(int berthID){
		
		// When nothing matches, it logs and returns default(CreatedPopup): berth 0, ship 0, a null
		// view and type createBerth.
		foreach (CreatedPopup data in allPopups) {
			if (data.berthID == berthID) {
				return data;
			}
		}
		Debug.LogError ("Cant find popup on that berth");
		return default(CreatedPopup);
	}
	
	private void DestroyPopup(int berthID){
		// List.Remove on a struct compares all four fields, so it removes the first entry equal to
		// the one found.
		CreatedPopup tmpPopup = GetPopupByBerth (berthID);
		Destroy (tmpPopup.popupRender);
		allPopups.Remove (tmpPopup);
	}

	//button actions

	private void AddShipInBerth(int berthID) {
		// The popup's parameter is the berth index, which is handed on to the harbor dialog.
		gui_harbor_control control = GetComponentInChildren<gui_harbor_control> () as gui_harbor_control;
		control.OpenHarbor (berthID);
	}

	private void StartPPLTrip(int shipID) {
		GetComponent<gui_map_control> ().OpenMap (shipID, gui_map_control.mapTypes.pplMap);
	}

	private void StartSelectingBerth(int berthPos) {
		GetComponentInChildren<gui_berths_control> ().SelectBerthDialog (berthPos);
	}

	private void SpeedupTrip(int shipID) {
		// The remaining timer value is turned into a premium cost by timeSkip.
		user_timers user_timers = dataObj.GetComponent<user_timers>();
		int timerLeft = user_timers.GetTimerValue (user_timers.GetTimerByShipID (shipID).id);
		int cost = transform.parent.GetComponentInChildren<timeSkip>().GetSkipValue(timerLeft);

		user_resources user_resources = dataObj.GetComponent<user_resources>();
		if (user_resources.CheckForPremium (cost)) {
			Debug.Log ("ARE YOU SURE "+cost);
			// Premium is spent by adding a negative amount, and the ship then jumps to
			// returningWaiting.
			transform.parent.GetComponentInChildren<resources_control>().AddResource(user_resources.resTypes.premium,-cost);
			transform.parent.GetComponentInChildren<ship_status_control>().ChangeState(shipClass.shipStates.returningWaiting, shipID);
		} else {
			Debug.Log("No money");
			//open shop
			gameObject.GetComponent<gui_realshop>().OpenPremiumShop();
		}
	}

	public void UpdatePopup(int berthID) {
		// Only logs; popup contents change through RecreatePopup and Update.
		Debug.Log ("Updating popup information");
	}

	public void GoInTrip(int shipID) {
		// The state changes first so that the popup rebuilt for the ship's berth reflects
		// initTrip.
		transform.parent.GetComponentInChildren<ship_status_control>().ChangeState(shipClass.shipStates.initTrip, shipID);
		user_ships user_ships = dataObj.GetComponent<user_ships> ();
		RecreatePopup (user_ships.GetShipByID (shipID).berthID);
	}

	public void CollectReward(int shipID){
		// Only the ship state changes here; the popup is not rebuilt in this method.
		Debug.Log ("Code for collect reward");
		transform.parent.GetComponentInChildren<ship_status_control>().ChangeState(shipClass.shipStates.finishingReward, shipID);
	}

	public void CreateBerth(int berthPos) {
		Debug.Log ("Creating New Berth");
		GetComponent<gui_berths_control> ().OpenBerthDialog (berthPos);
	}

	public void CancelBerthBuilding() {
		// Acts on the last berth index; with 4 berths that is index 3. Type, state and view are
		// reset before the rebuild, and the unselected status then yields a selectBerth popup.
		Debug.Log ("Building has been canceled");
		user_berths user_berths = dataObj.GetComponent<user_berths> ();
		berths_control berths_control = transform.parent.GetComponentInChildren<berths_control> ();
		berths_control.ChangeBerthType (user_berths.userBerths.Count - 1, local_berthclass.berthTypes.service_preparingBuilding);
		berths_control.ChangeBerthState (user_berths.userBerths.Count - 1, local_berthclass.berthStatuses.unselected);
		berths_control.ChangeBerthView (user_berths.userBerths.Count - 1, local_berthclass.berthTypes.service_preparingBuilding);
		RecreatePopup (user_berths.userBerths.Count - 1);

	}
	public void ConfirmBerthBuilding() {
		// Also acts on the last berth index, rebuilding its popup after the building visuals
		// start.
		Debug.Log ("Building has been confirmed");
		user_berths user_berths = dataObj.GetComponent<user_berths> ();
		transform.parent.GetComponentInChildren<berths_control> ().StartBuildingVisual();
		RecreatePopup (user_berths.userBerths.Count - 1);
	}

	public void OpenBerth(int berthPos) {
		user_berths user_berths = dataObj.GetComponent<user_berths> ();
		// The popup is rebuilt after berths_control opens the berth, so it follows the berth's new
		// status.
		transform.parent.GetComponentInChildren<berths_control> ().OpenBerth (berthPos);
		RecreatePopup (berthPos);
	}

	void Update() {
		// For each speed-up popup, the child named "ppl" shows the current skip cost; with no
		// timer for that ship, the text is left as it was.
		foreach (CreatedPopup data in allPopups) {
			if (data.type == popupTypes.speedupTrip) {
				Transform[] timerTransform = data.popupRender.GetComponentsInChildren<Transform>();
				foreach (Transform btn in timerTransform) {
					if (btn.gameObject.name == "ppl") {
						user_timers user_timers = dataObj.GetComponent<user_timers>();
						tk2dTextMesh tk2dtext = btn.gameObject.GetComponent<tk2dTextMesh>();
						if (user_timers.isShipTimerExist(data.shipID)) {
							int timerLeft = user_timers.GetTimerValue (user_timers.GetTimerByShipID (data.shipID).id);
							tk2dtext.text = transform.parent.GetComponentInChildren<timeSkip>().GetSkipValue(timerLeft).ToString ();
						}
					}
				}
			}
		}
	}

}
