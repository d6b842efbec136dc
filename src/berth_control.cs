/*
 * Drives one harbour berth in the scene by polling its shared record in cS.list_berths[berthID]
 * every frame and turning the one-shot flags it finds there into visible state changes. Each flag
 * is handled by calling ShipStatusSwitch with a numeric code, which spawns or destroys the berth's
 * UI plates, sets the docked ship's shipStatus in cS.list_ships and usually clears the flag
 * afterwards. A sailing cycle runs select destination (0), board people (3) or cargo (9), ready to
 * sail (5), pay oil and depart (8, 10, 11, with 10 and 11 going on to 6), return (7), collect
 * reward (4), and back to idle (0). Sail times live in the control_time global timer whose ID is
 * 300 + berthID. Each berth sits 11.36 units to the right of the previous one, so berth 2 is
 * placed at x = 5.2 + 22.72 = 27.92.
 */
using System;
using UnityEngine;

public class berth_control : MonoBehaviour
{
	/// <summary>
	/// Shared game state found on the "_Control" object in Start; every other method reads or
	/// writes berth and ship data through it, so nothing here can run before Start.
	/// </summary>
	private controlScript cS;
	/// <summary>
	/// Timer service on the same "_Control" object, holding the sail countdown under ID 300 +
	/// berthID.
	/// </summary>
	private control_time cT;
	public GameObject addNewShip;
	public GameObject shipPrefab;
	public GameObject sailTimer;
	public GameObject openBerthPrefab;
	public GameObject goldReward;
	public GameObject shipMulti;
	/// <summary>
	/// The ship object currently shown at this berth; it is replaced by every spawn and destroyed
	/// by RemoveShipObj.
	/// </summary>
	private GameObject shipRender;
	private GameObject addNewShipRender;
	private GameObject sailTimerRender;
	private GameObject goldRewardRender;
	public GameObject clickToSelectWay;
	public GameObject clickToSail;
	public GameObject pplOnBerth;
	public GameObject collectReward;
	public GameObject collectCargo;
	[SerializeField]
	private GameObject cargoOnBerth;
	public GameObject speedUp;
	private GameObject clickToSelectWayRender;
	private GameObject clickToSailRender;
	private GameObject pplOnBerthRender;
	private GameObject collectRewardRender;
	private GameObject speedUpRender;
	[SerializeField]
	private GameObject clickToSailCargo;
	[SerializeField]
	private GameObject clickToSailCargoElement;
	/// <summary>
	/// Counter label inside the people or cargo plate, captured in status 3 or 9 so Update can
	/// rewrite it as the load grows.
	/// </summary>
	private tk2dTextMesh changePpl;
	[SerializeField]
	private bool tmp_isPPL = false;
	/// <summary>
	/// Last seen value of the berth's shipInStock, so Update can react once when the shared value
	/// flips.
	/// </summary>
	public bool compareShipInStock;
	private float gold_timer;
	/// <summary>
	/// Set while the berth is closed; Update clears it and shows the add-ship plate once the shared
	/// record reports the berth open.
	/// </summary>
	public bool compareOpenBerth;
	public int berthID;
	public int orderPPL;
	public int now_ppl_in_berth;
	private Order activeOrder;
	/// <summary>
	/// Last code ShipStatusSwitch applied; -1 until the first switch.
	/// </summary>
	private int curStatus = -1;
	/// <summary>
	/// Set when the berth loads with collectReward already pending, so that first reward spawns the
	/// ship with its reward at once (status 4) instead of running the return trip (status 7).
	/// </summary>
	private bool autoArrival = false;
	/// <summary>
	/// True while a sail timer display is attached; OnApplicationPause needs it to resync that
	/// display.
	/// </summary>
	private bool berthHasTimer = false;
	private bool isPaused = false;
	[SerializeField]
	private bool isEmpty = false;
	/// <summary>
	/// Number of cargo pieces already added to the ship's visuals, compared with the berth's
	/// cargo_now so one piece is added per frame while they differ.
	/// </summary>
	private int tmp_cargo;
	/// <summary>
	/// Set when cargo loading completes so status 5 shows the cargo sail button; status 5 clears it
	/// again.
	/// </summary>
	private bool isCargoTrip;

	/// <summary>
	/// Looks up the control components, then picks the berth's first look from its shared record:
	/// an open-berth plate if closed, the add-ship plate if empty, or the docked ship.
	/// </summary>
	private void Start()
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		cT = GameObject.Find("_Control").GetComponent<control_time>();
		activeOrder = new Order(20, 20, 20);
		if (cS.list_berths [berthID].isClosed) {
			Debug.Log ("BERTH IS CLOSED");
			GameObject openBerth = UnityEngine.Object.Instantiate (openBerthPrefab, base.transform.position + new Vector3 (5f, 4f, -2f), Quaternion.identity);
			gui_openBerth openBerthGui = openBerth.GetComponent<gui_openBerth> ();
			// The plate must know which berth it opens; Update watches isClosed through
			// compareOpenBerth to follow up.
			openBerthGui.berthID = berthID;
			compareOpenBerth = true;
		} else if (!cS.list_berths [berthID].shipInStock) {
			CreateAddShipPlashka ();
		} else if (cS.list_berths [berthID].shipInStock) {
			Debug.Log ("creating ship");
			Debug.Break ();
			CreateShipInBerth ();
		}
		// Synced only after the plate or ship exists, so the first Update does not see a change
		// and spawn a second ship.
		compareShipInStock = cS.list_berths [berthID].shipInStock;
		tk2dTextMesh berthNumber = base.GetComponentInChildren<tk2dTextMesh>();
		// Berth numbers shown to the player start at 1, so berthID 0 displays "1".
		berthNumber.text = (berthID + 1).ToString ();
		now_ppl_in_berth = 2;
		if (cS.list_berths [berthID].collectReward) {
			autoArrival = true;
		}
	}

	/// <summary>
	/// Polls the berth's shared record and reacts to each pending flag. Flags are cleared after
	/// their handler runs, and several handlers read the flag themselves, so the call-then-clear
	/// order must be kept.
	/// </summary>
	private void Update()
	{
		if (cS.list_berths [berthID].hasBufferPeople) {
			tmp_isPPL = true;
		} else {
			tmp_isPPL = false;
		}
		if (compareOpenBerth && !cS.list_berths [berthID].isClosed) {
			Debug.Log ("Log: berth was opened");
			compareOpenBerth = false;
			CreateAddShipPlashka ();
		}
		// A false-to-true flip of shipInStock spawns the ship; a true-to-false flip destroys it
		// and restores the add-ship plate.
		if (compareShipInStock != cS.list_berths [berthID].shipInStock) {
			if (!compareShipInStock) {
				CreateShipInBerth ();
				compareShipInStock = cS.list_berths [berthID].shipInStock;
			} else if (compareShipInStock) {
				UnityEngine.Object.Destroy (shipRender);
				Debug.Log ("Ship was removed");
				compareShipInStock = false;
				CreateAddShipPlashka ();
			}
		}
		if (cS.list_berths [berthID].shipInStock) //Если корабль в порту
		{
			// startTrip is cleared after the switch so status 3 runs only once per request.
			if (cS.list_berths [berthID].startTrip) {
				ShipStatusSwitch (3);
				cS.list_berths [berthID].startTrip = false;
			}
			// Status 5 reads startNewCargoTrip to pick its button, so the flag has to stay set
			// until after the call.
			if (cS.list_berths [berthID].startNewCargoTrip) {
				ShipStatusSwitch (5);
				cS.list_berths [berthID].startNewCargoTrip = false;
			}
			if (cS.list_berths [berthID].startCargoTrip) {
				ShipStatusSwitch (9);
				cS.list_berths [berthID].startCargoTrip = false;
			}
			// While the ship is away the berth counts down sail_timer by frame time; at zero it
			// marks the ship's status field 4 and draws the ship back at the berth's position plus
			// the ship's x and y corrections.
			if (cS.list_berths [berthID].shipInTrip) {
				Debug.Log ("Welcome to hell");
				Debug.Break ();
				cS.list_berths [berthID].sail_timer -= Time.deltaTime;
				if (cS.list_berths [berthID].sail_timer <= 0f) {
					cS.list_ships [cS.list_berths [berthID].shipUniqueID].status = 4;
					shipRender = UnityEngine.Object.Instantiate (shipPrefab, new Vector3 (5.2f + 11.36f * berthID + cS.list_ships [cS.list_berths [berthID].shipUniqueID].x_correction, -0.26f + cS.list_ships [cS.list_berths [berthID].shipUniqueID].y_correction, 0f), Quaternion.identity);
					tk2dSprite shipSprite = shipRender.GetComponent<tk2dSprite> ();
					shipSprite.SetSprite(shipSprite.GetSpriteIdByName(cS.list_ships [cS.list_berths [berthID].shipUniqueID].spriteName));
					shipSprite.MakePixelPerfect ();
					ship_control shipControl = shipRender.GetComponent<ship_control> ();
					shipControl.shipBerthID = berthID;
					cS.list_berths [berthID].shipInTrip = false;
				}
			} else if (cS.list_berths [berthID].collectReward) {
				if (autoArrival) {
					ShipStatusSwitch (4);
					autoArrival = false;
				} else {
					ShipStatusSwitch (7);
				}
				cS.list_berths [berthID].collectReward = false;
			}
			if (cS.list_berths [berthID].returnedHome) {
				ShipStatusSwitch (4);
				cS.list_berths [berthID].returnedHome = false;
			}
			else if (cS.list_berths [berthID].reactivateShip) 
			{

				if (cS.list_allTrips[GetTripSlot(cS.list_berths[berthID].selectedOrder)].GetTripTypeOLD() == 3) {
					GameObject spawnerObj = GameObject.Find ("People_Spawner");
					ppl_spawner spawner = spawnerObj.GetComponent<ppl_spawner> ();
					ship_control passengerShip = shipRender.GetComponent<ship_control>();
					Debug.LogWarning ("Total ppl in ship " + passengerShip.GetPeopleCount ());
					for (int i = 0; i < passengerShip.GetPeopleCount (); i++) {
						spawner.SpawnHumanFromShip (passengerShip.GetHumanObjFromShip (), i, berthID);
					}
				}
				ship_control shipControl = shipRender.GetComponent<ship_control> ();
				shipControl.HideGoldOnShip ();
				if (shipControl.GetShipType () == 2) {
					shipControl.HideCargo ();
				}
				UnityEngine.Object.Destroy (collectRewardRender);
				ShipStatusSwitch (0);
				cS.list_berths [berthID].reactivateShip = false;
			}
			// While boarding and below capacity only the counter label is refreshed; reaching
			// capacity moves the ship to ready-to-sail. With capacity 10, ppl_now 9 updates the
			// label and ppl_now 10 switches to status 5.
			if (cS.list_berths [berthID].ppl_now < cS.list_ships [cS.list_berths [berthID].shipUniqueID].ppl_capacity && cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.boarding) {
				if (changePpl != null) {
					changePpl.text = cS.list_berths [berthID].ppl_now.ToString ();
				} else {
					Debug.LogWarning ("It is null!");
				}
			} else if (cS.list_berths [berthID].ppl_now >= cS.list_ships [cS.list_berths [berthID].shipUniqueID].ppl_capacity && cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.boarding) {
				ShipStatusSwitch (5);
				cS.list_berths [berthID].startTrip = false;
			}
		}
		// Clears all berth UI plates when the shared state asks for it; the ship object itself is
		// left alone.
		if (cS.list_berths [berthID].util_removeShip) {
			Debug.Log ("Ship stuff was removed");
			cS.list_berths [berthID].util_removeShip = false;
			RemoveShip ();
		}
		// Speed-up removes the plates and ship, then status 7 respawns the ship next to the berth;
		// util_speedup is cleared inside that status, not here.
		if (cS.list_berths [berthID].util_speedup) {
			RemoveShip ();
			RemoveShipObj ();
			ShipStatusSwitch (7);
		}
		// During cargo boarding, each frame in which cargo_now differs from tmp_cargo adds one
		// cargo piece to the ship, so a jump from 0 to 3 with totalCargo 5 is shown over three
		// frames. Reaching totalCargo adds the final piece, marks the trip as cargo, moves to
		// status 5 and resets tmp_cargo for the next load.
		if (cS.list_berths [berthID].cargo_now < cS.list_berths [berthID].totalCargo && cS.list_berths [berthID].cargo_now != tmp_cargo && cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.cargoBoarding) {
			if (changePpl != null) {
				changePpl.text = cS.list_berths [berthID].cargo_now.ToString ();
			} else {
				Debug.LogWarning ("It is null!");
			}
			ship_cargo_control cargoControl = shipRender.GetComponent<ship_cargo_control> ();
			cargoControl.AddCargo ();
			tmp_cargo++;
			Debug.LogWarning ("WAY A");
		} else if (cS.list_berths [berthID].cargo_now >= cS.list_berths [berthID].totalCargo && cS.list_berths [berthID].cargo_now != tmp_cargo && cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.cargoBoarding) {
			ship_cargo_control cargoControl = shipRender.GetComponent<ship_cargo_control>();
			cargoControl.AddCargo ();
			isCargoTrip = true;
			ShipStatusSwitch (5);
			tmp_cargo = 0;
			Debug.LogWarning ("WAY B");
		}
	}

	/// <summary>
	/// Destroys whichever berth UI plates currently exist, skipping those already gone;
	/// berthHasTimer is reset only when a timer display was present.
	/// </summary>
	public void RemoveShip()
	{
		if (clickToSelectWayRender != null) {
			UnityEngine.Object.Destroy (clickToSelectWayRender);
		}
		if (clickToSailRender != null) {
			UnityEngine.Object.Destroy (clickToSailRender);
		}
		if (pplOnBerthRender != null) {
			UnityEngine.Object.Destroy (pplOnBerthRender);
		}
		if (collectRewardRender != null) {
			UnityEngine.Object.Destroy (collectRewardRender);
		}
		if (speedUpRender != null) {
			UnityEngine.Object.Destroy (speedUpRender);
		}
		if (sailTimerRender != null) {
			UnityEngine.Object.Destroy (sailTimerRender);
			berthHasTimer = false;
		}
	}

	/// <summary>
	/// Spawns the add-ship button at the berth's slot, in front of the scene at z -4; the button
	/// sends berthID to the "_GUIControl" object.
	/// </summary>
	public void CreateAddShipPlashka()
	{
		addNewShipRender = UnityEngine.Object.Instantiate (addNewShip, new Vector3 (5.2f + 11.36f * berthID, -0.26f, -4f), Quaternion.identity);
		tk2dButtonParam button = addNewShipRender.GetComponent<tk2dButtonParam>();
		button.targetObject = GameObject.Find ("_GUIControl");
		button.param = berthID;
	}

	private void ChangeBerthShip()
	{
	}

	/// <summary>
	/// Shows the sail countdown above the berth, starting from the remaining seconds of global
	/// timer 300 + berthID, so that timer must already exist when this is called.
	/// </summary>
	private void StartTimer()
	{
		sailTimerRender = UnityEngine.Object.Instantiate (sailTimer, base.transform.position + new Vector3 (0.9f, 4.85f, 0f), Quaternion.identity);
		timer_sailTS timer = sailTimerRender.GetComponent<timer_sailTS> ();
		timer.currentBerth = berthID;
		timer.defaultSecs = cT.GetTimerValue(300 + berthID);
		sailTimerRender.transform.parent = base.transform;
		berthHasTimer = true; 
	}

	/// <summary>
	/// isEmpty decides whether status 7 destroys the current ship object; status 4 sets it back to
	/// false.
	/// </summary>
	public bool GetEmpty()
	{
		return isEmpty;
	}

	public void SetEmpty(bool status)
	{
		isEmpty = status;
	}

	/// <summary>
	/// Applies one berth step by code: 0 idle, 1 timed sail by distance, 3 people boarding, 4
	/// reward waiting, 5 ready to sail, 6 departed, 7 returning, 8, 10 and 11 pay oil and sail, 9
	/// cargo boarding. Any other code only logs a warning.
	/// </summary>
	public void ShipStatusSwitch(int a)
	{
		if (a == 0) {
			cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.idle;
			clickToSelectWayRender = UnityEngine.Object.Instantiate (clickToSelectWay, base.transform.position + new Vector3 (6f, 5.5f, 0f), Quaternion.identity);
			clickToSelectWayRender.transform.parent = base.transform;
			tk2dButtonParam button = clickToSelectWayRender.GetComponent<tk2dButtonParam> ();
			button.targetObject = GameObject.Find ("_GUIControl");
			button.param = berthID;
			// Ships of type 2 send "OpenCargoMap" instead of the button's default message.
			if (cS.list_ships [cS.list_berths [berthID].shipUniqueID].type == 2) {
				button.messageName = "OpenCargoMap";
			}
			curStatus = 0;
		} else if (a == 1) {
			// Sail time is the order's distance over the ship's speed, cut to whole seconds:
			// distance 600 at speed 4 gives 150. The timer is created before StartTimer so the
			// display can read it.
			cT.CreateGlobalTimer (300 + berthID, (int)(cS.list_allOrders [cS.list_berths [berthID].selectedOrder].distance / cS.list_ships [cS.list_berths [berthID].shipUniqueID].speed));
			Debug.Log("global timer created. time is " + (cS.list_allOrders [cS.list_berths [berthID].selectedOrder].distance / cS.list_ships [cS.list_berths [berthID].shipUniqueID].speed));
			StartTimer ();
			cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.prepareToSail;
			curStatus = 1;
		} else if (a == 3) {
			UnityEngine.Object.Destroy (clickToSelectWayRender);
			cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.boarding;
			pplOnBerthRender = UnityEngine.Object.Instantiate (pplOnBerth, base.transform.position + new Vector3 (0f, 3f, 0f), Quaternion.identity);
			pplOnBerthRender.transform.parent = base.transform;
			syncIcon icon = pplOnBerthRender.GetComponent<syncIcon> ();
			// The icon is keyed by the trip ID found through GetTripSlot, not by the raw selected
			// order value.
			icon.SetIcon (cS.list_allTrips[GetTripSlot (cS.list_berths [berthID].selectedOrder)].GetTripID());
			foreach (Transform child in pplOnBerthRender.GetComponentsInChildren<Transform> ()) {
				if (child.gameObject.name == "berth_ppl_now") {
					changePpl = child.GetComponent<tk2dTextMesh> ();
					changePpl.text = cS.list_berths [berthID].ppl_now.ToString ();
				} else if (child.gameObject.name == "berth_ppl_need") {
					tk2dTextMesh needText = child.GetComponent<tk2dTextMesh> ();
					needText.text = cS.list_ships [cS.list_berths [berthID].shipUniqueID].ppl_capacity.ToString ();
				}
			}
			curStatus = 3;
		} else if (a == 4) {
			Debug.LogWarning ("Starting gen ship " + berthID + " " + cS.list_berths[berthID].hasBufferPeople);
			SetEmpty(false);
			cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.collectReward;
			Vector3 shipPos = new Vector3 (5.2f + 11.36f * berthID + cS.list_ships [cS.list_berths [berthID].shipUniqueID].x_correction, cS.list_ships [cS.list_berths [berthID].shipUniqueID].y_correction, 0f);
			ship_basic_selector selector = GameObject.Find ("shipSelector").GetComponent<ship_basic_selector> ();
			if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() != 2 && cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() != 3) {
				shipRender = selector.CreateShipWithGold (shipPos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, false);
			} else if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 3) {
				shipRender = selector.CreateShipWithPeople (shipPos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, false, base.transform, berthID);
			} else if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 2) {
				shipRender = selector.CreateShipWithCargo(shipPos, cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipTypeID, false, cS.list_allTrips[GetTripSlot(cS.list_berths[berthID].selectedOrder)].GetCargoReward());
			}
			shipRender.transform.parent = base.gameObject.transform;
			ship_control shipControl = shipRender.GetComponent<ship_control> ();
			shipControl.shipBerthID = berthID;
			// Gold-type trips show gold and xp amounts; cargo and passenger trips show the reward
			// item icon and a count equal to the ship's cargo or people capacity.
			if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() != 2 && cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() != 3) {
				collectRewardRender = UnityEngine.Object.Instantiate (collectReward, base.transform.position + new Vector3 (5.2f, 5.4f, 0f), Quaternion.identity);
				collectRewardRender.transform.parent = base.transform;
				int goldReward1 = cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetGoldReward();
				int xpReward = cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetXpReward();
				foreach (Transform child in collectRewardRender.transform.GetComponentsInChildren<Transform> ()) {
					if (child.gameObject.name == "gold") {
						tk2dTextMesh goldText = child.GetComponent<tk2dTextMesh> ();
						goldText.text = goldReward1.ToString ();
					}
					//Display xp
					if (child.gameObject.name == "xp") {
						tk2dTextMesh xpText = child.GetComponent<tk2dTextMesh> ();
						xpText.text = xpReward.ToString ();
					}
				}
			}
			else if( (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 2) || (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 3) ) 
			{
				bool isPeople = false;
				if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 3) {
					isPeople = true;
				}
				collectRewardRender = UnityEngine.Object.Instantiate (collectCargo, base.transform.position + new Vector3 (5.2f, 5.4f, 0f), Quaternion.identity);
				collectRewardRender.transform.parent = base.transform;
				int capacity = cS.list_ships[cS.list_berths[berthID].shipUniqueID].cargo_capacity;
				if (isPeople) {
					capacity = cS.list_ships [cS.list_berths [berthID].shipUniqueID].ppl_capacity;
				}
				foreach (Transform child in collectRewardRender.transform.GetComponentsInChildren<Transform> ()) {
					if (child.gameObject.name == "item") {
						tk2dSprite itemSprite = child.GetComponent<tk2dSprite> ();
						storage_control storage = GameObject.Find ("storage").GetComponent<storage_control> ();
						itemSprite.SetSprite (storage.GetCargoIcon(cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetCargoReward()));
					}
					//Display count
					if (child.gameObject.name == "count") {
						tk2dTextMesh countText = child.GetComponent<tk2dTextMesh> ();
						countText.text = capacity.ToString();
					}
				}
			}
			tk2dButtonParam button = collectRewardRender.GetComponent<tk2dButtonParam>();
			button.param = berthID;
			button.targetObject = GameObject.Find ("_GUIControl");
			// Only passenger trips change the message; the others keep the prefab's default.
			if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 3) {
				button.messageName = "CollectPeople";
			}
			curStatus = 4;
		} else if (a == 5) {
			UnityEngine.Object.Destroy (pplOnBerthRender);
			if (cS.list_berths [berthID].startNewCargoTrip) {
				UnityEngine.Object.Destroy (clickToSelectWayRender);
			}
			cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.readyToTrip;
			GameObject original;
			if (cS.list_berths [berthID].startNewCargoTrip) {
				original = clickToSailCargoElement;
			}
			else if (!isCargoTrip) {
				original = clickToSail;
			} else {
				original = clickToSailCargo;
			}
			clickToSailRender = UnityEngine.Object.Instantiate (original, base.transform.position + new Vector3 (5f, 5.5f, 0f), Quaternion.identity);
			clickToSailRender.transform.parent = base.transform;
			syncIcon icon = clickToSailRender.GetComponent<syncIcon>();
			// This icon receives selectedOrder itself, unlike status 3 and 9, which pass the trip
			// ID.
			icon.SetIcon(cS.list_berths[berthID].selectedOrder);
			tk2dButtonParam button = clickToSailRender.GetComponent<tk2dButtonParam> ();
			button.targetObject = base.gameObject;
			button.param = 8;
			if (cS.list_berths [berthID].startNewCargoTrip) {
				button.param = 11;
			} else if (isCargoTrip) {
				button.param = 10;
				isCargoTrip = false;
			}
			icon_notifs notifs = GameObject.Find ("_Control").GetComponent<icon_notifs>();
			notifs.CreateNotification (icon_notifs.notifType.readyToSail, berthID);
			curStatus = 5;
		}
		else if (a == 6) 
		{
			cS.list_berths [berthID].ppl_now = 0;
			cS.list_berths [berthID].ppl_now_shadow = 0;
			cS.list_berths [berthID].cargo_now = 0;
			StartTimer ();
			cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.prepareToSail;
			speedUpRender = UnityEngine.Object.Instantiate (speedUp, new Vector3 (5.2f + 11.36f * berthID + cS.list_ships [cS.list_berths [berthID].shipUniqueID].x_correction, -0.26f + cS.list_ships [cS.list_berths [berthID].shipUniqueID].y_correction + 2.8f, 0f), Quaternion.identity);
			tk2dButtonParam button = speedUpRender.GetComponent<tk2dButtonParam>();
			button.targetObject = GameObject.Find ("_GUIControl");
			button.param = 300 + berthID;
			gui_speedup_control speedupControl = speedUpRender.GetComponent<gui_speedup_control> ();
			speedupControl.linkedTimer = 300 + berthID;
			speedupControl.SetSkipValue ();
			if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 1) {
				int j = -1;
				for (int k = 0; k < cS.list_cargoUpgrades.Count; k++) {
					if (cS.list_cargoUpgrades [k].GetSlotID() == cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripID()) {
						j = k;
					}
				}
				if (j == -1) {
					Debug.LogError ("can't find trip slot");
				} else if (cS.list_cargoUpgrades [j].ChangeOrderStatusIsOver (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripID())) {
					gui_message_hendler messageHandler = GameObject.Find ("_GUIControl").GetComponent<gui_message_hendler>();
					messageHandler.ShowTripUpgradeWindow (cS.list_berths [berthID].selectedOrder, 1);
					cS.AddRep (1);
				}
			}
			curStatus = 6;
		} else if (a == 7) {
			if (!GetEmpty ()) {
				RemoveShipObj ();
			}
			UnityEngine.Object.Destroy (sailTimerRender);
			berthHasTimer = false;
			Debug.LogWarning ("EXPEDITION TYPE " + cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() + " ID " + cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripID());
			if (!cS.list_berths [berthID].util_speedup) {
				UnityEngine.Object.Destroy (speedUpRender);
				Vector3 pos = new Vector3 (5.2f + 11.36f * berthID + cS.list_ships [cS.list_berths [berthID].shipUniqueID].x_correction + 11.36f * cS.list_berths.Count, -0.56f + cS.list_ships [cS.list_berths [berthID].shipUniqueID].y_correction + 1.5f, 4f);
				ship_basic_selector selector = GameObject.Find ("shipSelector").GetComponent<ship_basic_selector> ();
				if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 2) {
					shipRender = selector.CreateShipWithCargo (pos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, true, cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetCargoReward ());
				} else if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 3) {
					Debug.LogWarning ("PPL EXPEDITION");
				} else {
					shipRender = selector.CreateShip (pos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, true);
				}
			} else {
				Vector3 pos = new Vector3 (10f + 11.36f * berthID + cS.list_ships [cS.list_berths [berthID].shipUniqueID].x_correction, -0.56f + cS.list_ships [cS.list_berths [berthID].shipUniqueID].y_correction + 1.5f, 4f);
				ship_basic_selector selector = GameObject.Find ("shipSelector").GetComponent<ship_basic_selector>();
				if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 2) {
					shipRender = selector.CreateShipWithCargo(pos, cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipTypeID, true, cS.list_allTrips[GetTripSlot(cS.list_berths[berthID].selectedOrder)].GetCargoReward());
				}
				else if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 3) 
				{
					shipRender = selector.CreateShipWithPeople (pos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, true, base.transform, berthID);
					shipRender.transform.parent = base.transform;
				} 
				else {
					shipRender = selector.CreateShip (pos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, true);
				}
				cS.list_berths [berthID].util_speedup = false;
				cT.RemoveTimerByID (300 + berthID);
			}
			ship_control com = shipRender.GetComponent<ship_control> ();
			com.shipBerthID = berthID;
			com.ReturnHome ();
			curStatus = 7;
		} else if (a == 8) {
			if (cS.res_oil >= 5) {
				cT.CreateEnergyTimer ();
				cS.res_oil -= 5;
				cT.CreateGlobalTimer (300 + berthID, cS.list_allTrips [GetTripSlot( cS.list_berths [berthID].selectedOrder)].GetTripTime());
				UnityEngine.Object.Destroy (clickToSailRender);
				icon_notifs notifs = cS.gameObject.GetComponent<icon_notifs> ();
				notifs.RemoveNotif (berthID, 0);
				cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.grabbingPpl;
				GameObject spawnerObj = GameObject.Find ("People_Spawner");
				ppl_spawner spawner = spawnerObj.GetComponent<ppl_spawner> ();
				spawner.SetInShip (berthID);
				if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 0) {
					cS.list_upgrades [GetTripSlot(cS.list_berths [berthID].selectedOrder)].IncreasePPLState (cS.list_ships [cS.list_berths [berthID].shipUniqueID].ppl_capacity);
				} else if (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD() == 1) {
					int j = -1;
					for (int k = 0; k < cS.list_cargoUpgrades.Count; k++) {
						if (cS.list_cargoUpgrades [k].GetSlotID() == cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripID()) {
							j = k;
						}
					}
					if (j == -1) {
						Debug.LogError ("can't find trip slot");
					} else {
						cS.list_cargoUpgrades [j].ChangeOrderStatusIsOver (cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripID());
					}
				} else {
					Debug.LogWarning ("Strange trip type " + cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetTripTypeOLD());
				}
				curStatus = 8;
				Debug.LogWarning ("S.T.A.T.U.S. 8");
			} else {
				gui_message_hendler oil_P = GameObject.Find ("_GUIControl").GetComponent<gui_message_hendler>();
				oil_P.OpenNeedOil ();
			}
		} else if( a == 9) {
			UnityEngine.Object.Destroy (clickToSelectWayRender);
			cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.cargoBoarding;
			pplOnBerthRender = UnityEngine.Object.Instantiate (cargoOnBerth, base.transform.position + new Vector3 (0f, 3f, 0f), Quaternion.identity);
			pplOnBerthRender.transform.parent = base.transform;
			syncIcon icon = pplOnBerthRender.GetComponent<syncIcon>();
			icon.SetIcon(cS.list_allTrips[GetTripSlot(cS.list_berths[berthID].selectedOrder)].GetTripID());
			foreach (Transform child in pplOnBerthRender.GetComponentsInChildren<Transform>()) {
				if (child.gameObject.name == "berth_ppl_now") {
					changePpl = child.GetComponent<tk2dTextMesh>();
					changePpl.text = "0";
				}
				else if (child.gameObject.name == "berth_ppl_need") {
					tk2dTextMesh needText = child.GetComponent<tk2dTextMesh>();
					needText.text = cS.list_berths[berthID].totalCargo.ToString();
				}
			}
			curStatus = 9;
			ppl_spawner load_p = GameObject.Find ("People_Spawner").GetComponent<ppl_spawner>();
			load_p.StartCargoLoaders (berthID);
		} else if (a == 10) {
			if (cS.res_oil >= 5) {
				cT.CreateEnergyTimer ();
				cS.res_oil -= 5;
				cT.CreateGlobalTimer (300 + berthID, cS.list_allTrips [GetTripSlot( cS.list_berths [berthID].selectedOrder)].GetTripTime());
				UnityEngine.Object.Destroy (clickToSailRender);
				icon_notifs notifs = cS.gameObject.GetComponent<icon_notifs> ();
				notifs.RemoveNotif (berthID, 0);
				cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus = global_shipsClass.shipStatuses.grabbingPpl;
				GameObject spawnerObj = GameObject.Find ("People_Spawner");
				ppl_spawner spawner = spawnerObj.GetComponent<ppl_spawner> ();
				spawner.SetInShip (berthID);
				curStatus = 10;
				ShipStatusSwitch (6);
			}
		} else if( a == 11) {
			if (cS.res_oil >= 5) {
				cT.CreateEnergyTimer ();
				cS.res_oil -= 5;
				cT.CreateGlobalTimer (300 + berthID, cS.list_allTrips [GetTripSlot( cS.list_berths [berthID].selectedOrder)].GetTripTime());
				UnityEngine.Object.Destroy (clickToSailRender);
				icon_notifs notifs = cS.gameObject.GetComponent<icon_notifs> ();
				notifs.RemoveNotif (berthID, 0);
				curStatus = 11;
				ShipStatusSwitch (6);
			}
			else {
				gui_message_hendler oil_P = GameObject.Find ("_GUIControl").GetComponent<gui_message_hendler>();
				oil_P.OpenNeedOil ();
			}
		} else {
			Debug.LogWarning ("No such ship status " + a.ToString());
		}
		if (isPaused) {
			SyncShipStatus ();
		}
	}

	public void RemoveShipObj()
	{
		UnityEngine.Object.Destroy (shipRender);
	}

	/// <summary>
	/// Replaces the add-ship plate with the docked ship at the berth's corrected position and, if
	/// the ship is idle, shows its destination button.
	/// </summary>
	public void CreateShipInBerth()
	{
		UnityEngine.Object.Destroy (addNewShipRender);
		Vector3 shipPos = new Vector3 (5.2f + 11.36f * berthID + cS.list_ships [cS.list_berths [berthID].shipUniqueID].x_correction, cS.list_ships [cS.list_berths [berthID].shipUniqueID].y_correction, 0f);
		ship_basic_selector selector = GameObject.Find ("shipSelector").GetComponent<ship_basic_selector>();
		shipRender = selector.CreateShip (shipPos, cS.list_ships [cS.list_berths [berthID].shipUniqueID].shipTypeID, false);
		shipRender.transform.parent = base.gameObject.transform;
		ship_control shipControl = shipRender.GetComponent<ship_control> ();
		shipControl.shipBerthID = berthID;
		if (cS.list_ships[cS.list_berths[berthID].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.idle) {
			ShipStatusSwitch (0);
		}
	}

	/// <summary>
	/// Linear search over all trips for an ID; the last match wins, and an unknown ID yields index
	/// 0. With IDs [4, 7, 7], ID 7 gives 2 and ID 9 gives 0.
	/// </summary>
	private int GetTripSlot(int tmpID)
	{
		int result = 0;
		for (int i = 0; i < cS.list_allTrips.Count; i++) {
			if (cS.list_allTrips [i].GetTripID() == tmpID) {
				result = i;
			}
		}
		return result;
	}

	private void SyncShipStatus()
	{
		if (curStatus == 8) {
		}
		if (curStatus == 6) {
		}
	}

	/// <summary>
	/// On resume, if this berth shows a countdown and its global timer still exists, the display is
	/// reset to the timer's current remaining time, since frames do not run while paused.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) {
			isPaused = true;
		}
		if (!pauseStatus && berthHasTimer && cT.isTimerExist(300 + berthID)) {
			timer_sailTS timer = GetComponentInChildren<timer_sailTS> ();
			timer.ChangeDefaultSec (cT.GetTimerValue(300 + berthID));
		}
	}

	/// <summary>
	/// Groups a people count, a cargo count and a seconds value, assigned by the constructor in
	/// that order.
	/// </summary>
	private struct Order
	{
		public int ppl;

		public int cargo;

		public int seconds;

		public Order(int a, int b, int c)
		{
			ppl = a;
			cargo = b;
			seconds = c;
		}
	}
}
