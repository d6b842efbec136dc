/*
 * Shows a map prefab in front of the GUI camera for a chosen ship, then a trip confirmation panel
 * filled from the data object's trip list, whose start button leads to cargo storage or is dimmed
 * and disabled. OpenMap records the ship ID that ConfirmTrip, ReserveCargo and StartTrip read
 * later, and ConfirmTrip records the trip ID that ReserveCargo passes on. Opening either view
 * raises the gui_manager priority and closing it lowers it again, so OpenMap/CloseMap and
 * ConfirmTrip/CloseTrip must be called in pairs.
 */
using UnityEngine;

public class gui_map_control : MonoBehaviour {

	[SerializeField]
	private GameObject pplMap;
	[SerializeField]
	private GameObject cargoMap;
	[SerializeField]
	private GameObject fishingMap;
	[SerializeField]
	private GameObject confirmTrip;
	[SerializeField]
	private GameObject dataObj;
	private GameObject mapRender;
	private GameObject confirmTripRender;

	/// <summary>
	/// Both spawned views sit at the camera position plus this offset; a camera at (0,0,-10) puts
	/// them at (0,-0.75,-8).
	/// </summary>
	private Vector3 position = new Vector3 (0.0f, -0.75f, 2.0f);

	private int currentBerth = -1;
	/// <summary>
	/// Stays -1 until OpenMap sets it, and ConfirmTrip treats -1 as no ship and disables the start
	/// button.
	/// </summary>
	private int currentShipID = -1;
	/// <summary>
	/// Holds the trip's own ID from GetTripID, not the list index that ConfirmTrip receives.
	/// </summary>
	private int currentTripID = -1;

	public enum mapTypes {pplMap, cargoMap, fishingMap};

	public void OpenMap(int shipID, mapTypes mapType) {
		// CloseMap undoes the priority increase and the camera block; only the most recent map
		// instance is kept in mapRender for it to destroy.
		gui_manager guiManager = GetComponent<gui_manager> ();
		guiManager.IncreasePriority ();
		guiManager.BlockCamera (true);

		currentShipID = shipID;
		mapRender = Instantiate (SelectMap(mapType), guiManager.GetCameraPos () + position, Quaternion.identity) as GameObject;

	}

	public void CloseMap() {
		gui_manager guiManager = GetComponent<gui_manager>();
		guiManager.DecreasePriority ();
		guiManager.BlockCamera (false);
		Destroy (mapRender);
	}

	//fill in trip data
	private void ConfirmTrip(int tripID) {
		// tripID is an index into list_allTrips, and panel parts are found by exact GameObject
		// name at any depth, since GetComponentsInChildren also returns nested children and the
		// root.
		user_trips user_trips = dataObj.GetComponent<user_trips> ();

		gui_manager guiManager = GetComponent<gui_manager> ();
		// Lowered again by CloseTrip, which also destroys confirmTripRender.
		guiManager.IncreasePriority ();
		currentTripID = user_trips.list_allTrips [tripID].GetTripID ();
		confirmTripRender = Instantiate (confirmTrip, guiManager.GetCameraPos () + position, Quaternion.identity) as GameObject;
		Transform[] allData = confirmTripRender.GetComponentsInChildren<Transform> ();
		foreach (Transform dataItem in allData) {
			if (dataItem.gameObject.name == "name") {
				tk2dTextMesh tk2dText = dataItem.GetComponent<tk2dTextMesh> ();
				tk2dText.text = user_trips.list_allTrips[tripID].GetName ();
			}
			if (dataItem.gameObject.name == "gold") {
				tk2dTextMesh tk2dText = dataItem.GetComponent<tk2dTextMesh> ();
				tk2dText.text = user_trips.list_allTrips [tripID].GetGoldReward ().ToString ();
			}
			if (dataItem.gameObject.name == "xp") {
				tk2dTextMesh tk2dText = dataItem.GetComponent<tk2dTextMesh> ();
				tk2dText.text = user_trips.list_allTrips [tripID].GetXpReward ().ToString ();
			}
			if (dataItem.gameObject.name == "time") {
				tk2dTextMesh tk2dText = dataItem.GetComponent<tk2dTextMesh> ();
				tk2dText.text = user_trips.list_allTrips [tripID].GetTripTime ().ToString ();
			}

			if (dataItem.gameObject.name == "trip_icon") {
				tk2dSprite tk2dIcon = dataItem.GetComponent<tk2dSprite> ();
				tk2dIcon.SetSprite (user_trips.list_allTrips [tripID].GetIcon ());
			}

			if (dataItem.gameObject.name == "start_button") {
				tk2dButtonParam tk2dParam = dataItem.GetComponent<tk2dButtonParam> ();
				// With no ship chosen (currentShipID -1) or an empty order, the button is drawn at
				// half alpha and its parameter component is disabled.
				if ((currentShipID == -1) || (user_trips.list_allTrips[tripID].order.Count == 0)) {
					tk2dSprite tk2dIcon = dataItem.GetComponent<tk2dSprite> ();
					tk2dIcon.color = new Color(1,1,1,0.5f);
					tk2dParam.enabled = false;
				} else {
					tk2dParam.targetObject = gameObject;
					tk2dParam.param = tripID;
					// Only cargo trips get a message name set here, naming ReserveCargo on this
					// object.
					if (user_trips.list_allTrips [tripID].GetTripType () == global_tripClass.tripTypes.cargo) {
						tk2dParam.messageName = "ReserveCargo";
					}
				}
			}


			
			if (dataItem.gameObject.name == "close") {
				tk2dButtonParam tk2dParam = dataItem.GetComponent<tk2dButtonParam> ();
				tk2dParam.targetObject = gameObject;
			}
			// item1 to item4 map to order indices 0 to 3; an order with 2 entries fills item1 and
			// item2 and hides item3 and item4.
			if ((dataItem.gameObject.name == "item1") || (dataItem.gameObject.name == "item2") || (dataItem.gameObject.name == "item3") || (dataItem.gameObject.name == "item4")) {
				int id = 0;
				if (dataItem.gameObject.name == "item2") {id = 1;} else if (dataItem.gameObject.name == "item3") {id = 2;} 
				else if (dataItem.gameObject.name == "item4") {id = 3;}
				if (user_trips.list_allTrips [tripID].order.Count > id) {
					Transform[] allChildData = dataItem.gameObject.GetComponentsInChildren<Transform> ();
					foreach (Transform dataItemChild in allChildData) {
						if (dataItemChild.gameObject.name == "icon") {
							tk2dSprite tk2dIcon = dataItemChild.GetComponent<tk2dSprite> ();
							user_resources user_resources=dataObj.GetComponent<user_resources>();
							tk2dIcon.SetSprite(user_resources.GetElementByType(user_trips.list_allTrips[tripID].order[id].type).GetIcon());

						}
						if (dataItemChild.gameObject.name == "count") {
							tk2dTextMesh tk2dText = dataItemChild.GetComponent<tk2dTextMesh> ();
							tk2dText.text = user_trips.list_allTrips [tripID].order [id].count.ToString ();
						}
					}
				} else {
					dataItem.gameObject.SetActive (false);
				}
			}
		}
	}

	private void CloseTrip() {
		gui_manager guiManager = GetComponent<gui_manager> ();
		guiManager.DecreasePriority ();
		Destroy (confirmTripRender);
	}

	private void InitTrip(int tripID) {

	}

	private void ReserveCargo() {
		// Closes both views before opening ship storage, passing the ship ID from OpenMap and the
		// trip ID from ConfirmTrip.
		Debug.Log ("Code for Reserve cargo "+currentShipID);
		CloseTrip ();
		CloseMap ();
		gameObject.GetComponent<gui_storage_control> ().OpenShipStorage (currentShipID, currentTripID);
	}

	private void StartTrip(int tripID) {
		// tripID goes straight to AddTrip, and the ship is switched to the loading state before
		// both views are closed.
		Debug.Log ("Start Trip Button has been pressed: "+tripID);
		TripsControl tripcontrol = GameObject.Find ("TripsControl").GetComponent<TripsControl> ();
		tripcontrol.AddTrip (currentShipID, tripID);
		transform.parent.GetComponentInChildren<ship_status_control> ().ChangeState (shipClass.shipStates.loading, currentShipID);

		CloseTrip ();
		CloseMap ();
	}

	private GameObject SelectMap(mapTypes mapType) {
		// Maps each enum value to its serialized map prefab.
		switch (mapType) {
		case mapTypes.pplMap:
				return pplMap;
		case mapTypes.cargoMap:
				return cargoMap;
		case mapTypes.fishingMap:
				return fishingMap;
		// Any other value falls through here, so it shows the people map.
		default:
				Debug.LogError ("Unknown map type");
				return pplMap;
		}

	}



}
