/*
 * Runs the training-center window. Opening it picks a window prefab by the center's training type,
 * points named child buttons back at this component and fills in place counts, slots and the
 * player list from the data under dataObj. openedTrainCenterID records the open center (-1 when
 * none), and most handlers without a module ID look that center up again, so they rely on
 * OpenTrainCenterID having run. Players whose training is over wait in upgradedPlayers, and
 * CheckForUpgradedPlayer shows an XP form for the first of them before the window.
 */
using UnityEngine;

public class TrainCenterGuiControl : MonoBehaviour {
	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private GameObject trainCenterControl;
	[SerializeField]
	private GameObject gymWindow;
    [SerializeField]
    private GameObject fieldWindow;
    [SerializeField]
    private GameObject schoolWindow;
    /// <summary>
    /// Holds the window prefab instance created last. Every refresh method searches its children,
    /// so it must exist before they run.
    /// </summary>
    GameObject gymWindowRender;

	[SerializeField]
	private GameObject upgradePlayer;
	GameObject upgradePlayerRender;

	/// <summary>
	/// These panel references are overwritten with the matching children of the opened window, so
	/// the serialized values only matter before a window opens.
	/// </summary>
	[SerializeField]
	private Transform slots;
	[SerializeField]
	private Transform noSlots;
	[SerializeField]
	private Transform timeSelect;
	[SerializeField]
	private Transform noCrates;

	/// <summary>
	/// These offsets are added to the camera position, so the window and the XP form appear
	/// relative to the current view.
	/// </summary>
	Vector3 correctingPos = new Vector3(-3.4f, 0f, 15f);
	Vector3 correctingUPPos = new Vector3 (0.4f, 1f, 15f);

	/// <summary>
	/// Holds the ID of the open center, or -1 when none is open. IsWindowOpened and the slot, place
	/// and training handlers depend on it.
	/// </summary>
	int openedTrainCenterID = -1;

	public void OpenTrainCenterID(int moduleID){
		//Check Tutorials
		bool tutorialExist = false;
		foreach(Tutorual taeached in dataObj.GetComponentInChildren<UserTutorials>().GetAllTutorials()){
			if (taeached.GetTutorialType () == Tutorual.tutorialTypes.traincenterOpening && !taeached.IsPassed ()) {
				tutorialExist = true;
				break;
			}
		}
		if (tutorialExist) {
			TutorialsGUIControl tut = transform.parent.GetComponentInChildren<TutorialsGUIControl>();
			tut.ShowTutorial(Tutorual.tutorialTypes.traincenterOpening);
			return;
		}

		gui_manager gui = transform.parent.GetComponent<gui_manager> ();
		// Camera blocking, priority and the window type are registered with gui_manager before
		// building. CloseTrainCenter reports the close through WindowClosed.
		gui.BlockCamera (true); 
		gui.IncreasePriority ();

		gui.WindowOpened(gui_manager.windowTypes.trainingCenter);

		TrainCenter thisTC = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(moduleID);

		// All three prefab choices are placed at the same offset from the camera.
		if (thisTC.GetTrainCenterType() == TrainCenter.trainingTypes.gym) {
			gymWindowRender = Instantiate (gymWindow, 
				gui.GetCameraPos () + correctingPos, Quaternion.identity) as GameObject;
		} else if (thisTC.GetTrainCenterType() == TrainCenter.trainingTypes.field) {
            gymWindowRender = Instantiate (fieldWindow, 
				gui.GetCameraPos () + correctingPos, Quaternion.identity) as GameObject;
		} else if (thisTC.GetTrainCenterType() == TrainCenter.trainingTypes.school) {
            gymWindowRender = Instantiate (schoolWindow, 
				gui.GetCameraPos () + correctingPos, Quaternion.identity) as GameObject;
		}

		gymWindowRender.transform.parent = gameObject.transform;
		gymWindowRender.GetComponent<LangInit> ().SetLangControl (gui.GetLangControl());
		// Walks every active descendant by name to wire buttons and fill text. Each
		// tk2dButtonOneSprite is aimed at this object with messageName, so a press calls the
		// handler of that name here.
		foreach (Transform t in gymWindowRender.GetComponentsInChildren<Transform>()) {
			if (t.gameObject.name == "close") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "CloseTrainCenter";
				script.targetObject = gameObject;
			}

			if (t.gameObject.name == "maxPlaces") {
				tk2dTextMesh text = t.gameObject.GetComponent<tk2dTextMesh> ();
				text.text = thisTC.GetMaxPlaces ().ToString ();
			}

			if (t.gameObject.name == "nowPlaces") {
				tk2dTextMesh text = t.gameObject.GetComponent<tk2dTextMesh> ();
				text.text = thisTC.GetNowPlaces ().ToString ();
			}

			if (t.gameObject.name == "addSlot") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "AddSlot";
				script.targetObject = gameObject;
			}

			if (t.gameObject.name == "upgrade") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "Upgrade";
				script.targetObject = gameObject;
			} else if (t.gameObject.name == "addSlots") {
				// Each slotN child mirrors allSlots[N]: its GymSlotControl takes the slot's state,
				// and CustomizeSlotInfo fills in its cost, trainer and button. Only slot0 to slot2
				// are handled here.
				slots = t;

				UserModules thisUM = dataObj.GetComponentInChildren<UserModules>();
				TrainCenter slotsTC = thisUM.GetTraningCenterByID(moduleID);

				foreach (Transform ts in t.GetComponentsInChildren<Transform>()) {
					if (ts.name == "slot0") {
						GymSlot gym0 = slotsTC.allSlots [0];
						ts.GetComponent<GymSlotControl> ().ChangeState (gym0.GetState ());
						CustomizeSlotInfo (ts, gym0);
					}
					if (ts.name == "slot1") {
						GymSlot gym1 = slotsTC.allSlots [1];
						ts.GetComponent<GymSlotControl> ().ChangeState (gym1.GetState ());
						CustomizeSlotInfo (ts, gym1);
					}
					if (ts.name == "slot2") {
						GymSlot gym2 = slotsTC.allSlots [2];
						ts.GetComponent<GymSlotControl> ().ChangeState (gym2.GetState ());
						CustomizeSlotInfo (ts, gym2);
					}
				}
			} else if (t.gameObject.name == "selectTime") {
				// These panels start hidden, which leaves the slots panel visible. Their
				// references are kept so SelectTime and StartTraining can toggle them.
				timeSelect = t;
				t.gameObject.SetActive (false);
			} else if (t.gameObject.name == "noSlots") {
				noSlots = t;
				t.gameObject.SetActive (false);
			} else if (t.gameObject.name == "noCrates") {
				noCrates = t;
				t.gameObject.SetActive (false);
			}
		}

		UserPlayers thisUP = dataObj.GetComponentInChildren<UserPlayers>();
		gymWindowRender.GetComponent<GymScrollControl>().ShowOrders(thisUP.GetAllPlayers(),dataObj);

		// The ID is set only after the window is fully built.
		openedTrainCenterID = moduleID;
	}

	public void CloseTrainCenter(){
		gui_manager gui = transform.parent.GetComponent<gui_manager> ();
		gui.WindowClosed (gui_manager.windowTypes.trainingCenter);
		// Resetting the ID makes IsWindowOpened return false.
		openedTrainCenterID = -1;
		Destroy (gymWindowRender);
	}

	public void OpenUpgradeForm(int moduleID){
		gui_manager gui = transform.parent.GetComponent<gui_manager> ();
		gui.BlockCamera (true); 
		gui.IncreasePriority ();


		int extrance = 0;

		TrainCenter thisTC = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(moduleID);

		extrance = thisTC.GetXpValue ();

		if (thisTC.upgradedPlayers.Count == 0) {
			Debug.LogError ("No players");
		}

		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		// The form is for the first entry of upgradedPlayers, the queue of players whose training
		// is over, so it expects at least one entry.
		Player player = userPlayers.GetPlayerByID (thisTC.upgradedPlayers [0]);

		upgradePlayerRender = Instantiate (upgradePlayer, gui.GetCameraPos() + correctingUPPos, Quaternion.identity) as GameObject;
		foreach (Transform t in upgradePlayerRender.GetComponentsInChildren<Transform>()) {
			if (t.gameObject.name == "playerName") {
				tk2dTextMesh text = t.gameObject.GetComponent<tk2dTextMesh>();
				text.text = player.GetName ();
			}
			// The collect button sends CollectXP with this center's ID, so the XP is taken from
			// the same center's queue.
			if (t.gameObject.name == "tranning") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "CollectXP";
				script.targetObject = gameObject;
				script.param = moduleID;
			}
		}
	}

	public bool IsWindowOpened(){
		if (openedTrainCenterID == -1) {
			return false;
		} else {
			return true;
		}
	}

	public void UpdatePlayerStatuses(){
		//Get Our Training Center
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		// Rebuilds the open center's player list by clearing it and showing it again through
		// GuiTrainCenterScrollControl.
		TrainCenter thisTC = userModules.GetTraningCenterByID(openedTrainCenterID);

		//Remove Old
		gymWindowRender.GetComponent<GuiTrainCenterScrollControl>().RemoveOrders();

		//Add New
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		gymWindowRender.GetComponent<GuiTrainCenterScrollControl>().ShowOrders(userPlayers.GetAllPlayers(),thisTC, dataObj);
	}

	public void CollectXP(int moduleID){
		Debug.Log ("Collecting Reward XP");
		gui_manager gui = transform.parent.GetComponent<gui_manager> ();

		// The form is destroyed first, so CheckForUpgradedPlayer can open the next form or the
		// window cleanly.
		Destroy (upgradePlayerRender);

		TrainCenter thisTC = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(moduleID);
		int xPValue = thisTC.GetXpValue ();

		if (thisTC.upgradedPlayers.Count > 0) {
			// The head of the queue gets the center's XP value and is then removed. With a queue
			// of [7, 9], player 7 is paid, the queue becomes [9] and a form opens for 9. After
			// that one is collected, the queue is empty and the normal window opens.
			int playerID = thisTC.upgradedPlayers [0];
			Player player = dataObj.GetComponentInChildren<UserPlayers> ().GetPlayerByID (playerID);
			player.IncreaseXP (xPValue);

			thisTC.upgradedPlayers.RemoveAt (0);
		} else {
			Debug.LogError ("Something Wrong");
		}

		CheckForUpgradedPlayer (moduleID);
	}

	/// <summary>
	/// A player whose training is over gets his XP form first; otherwise the window opens through
	/// OpenTrainCenterID, so the tutorial check runs again.
	/// </summary>
	public void CheckForUpgradedPlayer(int moduleID){
		TrainCenter thisTC = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(moduleID);
		if (thisTC.upgradedPlayers.Count > 0) { OpenUpgradeForm (moduleID); return; }
		OpenTrainCenterID (moduleID);
	}

	void SpeedupPlayer(int playerID){
		Debug.Log ("Code for player speedup");
		trainCenterControl.GetComponent<TrainCenterControl> ().SpeedupPlayer (playerID);
	}

	void ProduceUpgrade(int playerID){
		Debug.Log ("Code for upgrade player");
		// After TrainCenterControl handles the upgrade, the first occurrence of playerID is
		// removed from the queue, so [4, 7, 4] with player 4 becomes [7, 4]. An ID that is not
		// found is only logged.
		trainCenterControl.GetComponent<TrainCenterControl> ().ProduceUpgrade (playerID,openedTrainCenterID);

		TrainCenter thisTC = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(openedTrainCenterID);
		int neededPos = -1;
		for (int i = 0; i < thisTC.upgradedPlayers.Count; i++) {
			if (thisTC.upgradedPlayers [i] == playerID) {
				neededPos = i;
				break;
			}
		}

		if (neededPos == -1) {
			Debug.LogError ("Error!");
		} else {
			thisTC.upgradedPlayers.RemoveAt (neededPos);
		}

		// Refreshes the list so it no longer shows the removed player.
		UpdatePlayerStatuses ();
	}

	public void UpdateFreePlaces(){
		//Get Our Training Center
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		TrainCenter thisTC = userModules.GetTraningCenterByID(openedTrainCenterID);

		// Rewrites the occupied and maximum place texts from the open center's current data.
		foreach (Transform t in gymWindowRender.GetComponentsInChildren<Transform>()) {
			if (t.gameObject.name == "nowPlaces") {
				tk2dTextMesh text = t.gameObject.GetComponent<tk2dTextMesh> ();
				text.text = thisTC.GetNowPlaces ().ToString ();
			}

			if (t.gameObject.name == "maxPlaces") {
				tk2dTextMesh text = t.gameObject.GetComponent<tk2dTextMesh> ();
				text.text = thisTC.GetMaxPlaces ().ToString ();
			}
		}
	}

	public void AddSlot(){
		Debug.Log ("Code for add slot");
		trainCenterControl.GetComponent<TrainCenterControl> ().TryAddSlot (openedTrainCenterID);

		// The counts are refreshed whether or not TryAddSlot succeeded, so the text shows the
		// outcome.
		UpdateFreePlaces ();
	}

	public void Upgrade(){
		Debug.Log ("Code for upgrade TC");
		trainCenterControl.GetComponent<TrainCenterControl> ().TryUpgradeTC (openedTrainCenterID);
	}

	public void SelectTime(int playerID){
		//Find Our Player
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		Player player = userPlayers.GetPlayerByID(playerID);

		// Hides the other panels and shows the duration picker; CancelSelectTime reverses this.
		noSlots.gameObject.SetActive (false);
		slots.gameObject.SetActive (false);
		noCrates.gameObject.SetActive (false);
		timeSelect.gameObject.SetActive (true);

		foreach (Transform t in timeSelect.GetComponentsInChildren<Transform>()) {
			if (t.gameObject.name == "cancel") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "CancelSelectTime";
				script.targetObject = gameObject;
			} else if (t.gameObject.name == "relax20") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "FastTraining";
				script.param = playerID;
				script.targetObject = gameObject;

				foreach (Transform ts in t.GetComponentsInChildren<Transform>()) {
					if (ts.name == "value") {
						tk2dTextMesh text = ts.GetComponentInChildren<tk2dTextMesh> ();
						text.text = player.GetRequredCrates ().ToString ();
						text.color = new Color (0f, 1f, 1f, 1f);
					}

					if (ts.name == "time") {
						int seconds = trainCenterControl.GetComponent<TrainCenterControl>().GetTrainingTime(player.GetLevel());
						tk2dTextMesh text = ts.GetComponentInChildren<tk2dTextMesh> ();
						// Shows the duration in whole hours of the seconds TrainCenterControl
						// returns for the player's level. Integer division truncates, so 5400
						// seconds shows 1.
						text.text = (seconds / 3600).ToString();
						text.color = new Color (0f, 1f, 1f, 1f);
					}
				}
			} else if (t.gameObject.name == "relax45") {
				tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
				script.messageName = "MediumTraining";
				script.param = playerID;
				script.targetObject = gameObject;

				foreach (Transform ts in t.GetComponentsInChildren<Transform>()) {
					if (ts.name == "value") {
						tk2dTextMesh text = ts.GetComponentInChildren<tk2dTextMesh> ();
						text.text = "800";
						text.color = new Color (0f, 1f, 1f, 1f);
					}
				}
			} else if (t.gameObject.name == "name") {
				tk2dTextMesh text = t.GetComponent<tk2dTextMesh> ();
				text.text = dataObj.GetComponentInChildren<UserPlayers> ().GetPlayerByID (playerID).GetName();
			}
		}
	}

	public void FastTraining(int playerID){
		StartTraining (playerID,TrainCenterControl.trainingTypes.training25);
		// Both training handlers refresh the GymScrollControl list after the attempt, whatever its
		// outcome.
		gymWindowRender.GetComponent<GymScrollControl> ().UpdatePlayers ();
	}

	public void MediumTraining(int playerID){
		StartTraining (playerID,TrainCenterControl.trainingTypes.training50);
		gymWindowRender.GetComponent<GymScrollControl> ().UpdatePlayers ();
	}

	void CustomizeSlotInfo(Transform target,GymSlot slot){
		Debug.Log ("Customizing "+slot.GetState().ToString());
		// Closed slots show their unlock cost and send UnlockSlot with the slot's id. Busy slots
		// show the trainer's name and icon, send SpeedupSlot and start a countdown. Other states
		// change nothing here.
		if (slot.GetState() == GymSlot.slotStates.closed) {
			foreach (Transform t in target.GetComponentsInChildren<Transform>()) {
				if (t.name == "value") {
					tk2dTextMesh text = t.GetComponent<tk2dTextMesh> ();
					text.text = slot.upgradeCost.GetValue().ToString();
				}
			}

			tk2dButtonOneSprite script = target.GetComponent<tk2dButtonOneSprite> ();
			script.messageName = "UnlockSlot";
			script.targetObject = gameObject;
			script.param = slot.id;
		} else if (slot.GetState() == GymSlot.slotStates.busy) {
			UserPlayers thisUP = dataObj.GetComponentInChildren<UserPlayers>();
			Player thisTrainer = thisUP.GetPlayerByID (slot.playerID);

			foreach (Transform t in target.GetComponentsInChildren<Transform>()) {
				if (t.name == "level") {
					tk2dTextMesh text = t.GetComponent<tk2dTextMesh> ();
					text.text = thisTrainer.GetName();
				}

				if (t.name == "icon") {
					tk2dSprite icon = t.GetComponent<tk2dSprite> ();
					icon.SetSprite (thisTrainer.GetIcon());
				}
			}

			tk2dButtonOneSprite script = target.GetComponent<tk2dButtonOneSprite> ();
			script.messageName = "SpeedupSlot";
			script.targetObject = gameObject;
			script.param = slot.id;

			//UpdateVisualTimer
			SpeedupControl speedupControl = transform.parent.transform.parent.GetComponentInChildren<SpeedupControl> ();
			GymSlotControl gsc = target.GetComponent<GymSlotControl> ();
			gsc.StartTimer (dataObj, slot.timerID,speedupControl);
		}
	}

	public void CancelSelectTime(){
		noSlots.gameObject.SetActive (false);
		timeSelect.gameObject.SetActive (false);
		noCrates.gameObject.SetActive (false);
		slots.gameObject.SetActive (true);
	}

	/// <summary>
	/// Hides the picker, then shows one outcome panel. With no free slot it shows noSlots.
	/// Otherwise it shows the refreshed slots panel when TrainCenterControl.StartTraining returns
	/// true, or noCrates when it returns false. Each failure panel's cancel button leads back
	/// through CancelSelectTime.
	/// </summary>
	public void StartTraining(int playerID,TrainCenterControl.trainingTypes type){
		timeSelect.gameObject.SetActive (false);

		//Find Our Player
		UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		TrainCenter myTC = userModules.GetTraningCenterByID(openedTrainCenterID);

		if (myTC.IsFreeSlostExist () == false) {
			noSlots.gameObject.SetActive (true);
			foreach (Transform t in noSlots.GetComponentsInChildren<Transform>()) {
				if (t.gameObject.name == "cancel") {
					tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
					script.messageName = "CancelSelectTime";
					script.targetObject = gameObject;
				}
			}
		} else {
			Users_resources userR = dataObj.GetComponentInChildren<Users_resources> ();
			TrainCenterControl tc = trainCenterControl.GetComponent<TrainCenterControl> ();

			if (tc.StartTraining (playerID, openedTrainCenterID,type)) {
				slots.gameObject.SetActive (true);

				// GetComponentInChildren<Transform> returns the panel's own Transform, and
				// iterating a Transform yields only its direct children. The slot objects must
				// therefore be direct children here, and this loop also covers slot3.
				foreach (Transform s in slots.GetComponentInChildren<Transform>()) {
					if (s.name == "slot0") {
						GymSlot gym0 = myTC.allSlots [0];
						s.GetComponent<GymSlotControl> ().ChangeState (gym0.GetState ());
						CustomizeSlotInfo (s, gym0);
					} else if (s.name == "slot1") {
						GymSlot gym0 = myTC.allSlots [1];
						s.GetComponent<GymSlotControl> ().ChangeState (gym0.GetState ());
						CustomizeSlotInfo (s, gym0);
					} else if (s.name == "slot2") {
						GymSlot gym0 = myTC.allSlots [2];
						s.GetComponent<GymSlotControl> ().ChangeState (gym0.GetState ());
						CustomizeSlotInfo (s, gym0);
					} else if (s.name == "slot3") {
						GymSlot gym0 = myTC.allSlots [3];
						s.GetComponent<GymSlotControl> ().ChangeState (gym0.GetState ());
						CustomizeSlotInfo (s, gym0);
					}
				}
			} else {
				Debug.Log ("No resource");
				noCrates.gameObject.SetActive (true);
				foreach (Transform t in noCrates.GetComponentsInChildren<Transform>()) {
					if (t.gameObject.name == "cancel") {
						tk2dButtonOneSprite script = t.gameObject.GetComponent<tk2dButtonOneSprite> ();
						script.messageName = "CancelSelectTime";
						script.targetObject = gameObject;
					}
				}
			}
		}
	}

	public void UnlockSlot(int slotID){
		Debug.Log ("Code for Unlock slot");
		TrainCenterControl tcc = trainCenterControl.GetComponent<TrainCenterControl> ();
		// After the unlock attempt, the window is closed through gui_manager instead of being
		// refreshed in place.
		tcc.UnlockSlot (openedTrainCenterID,slotID);

		gui_manager gui = transform.parent.GetComponent<gui_manager> ();
		gui.CloseWindow (gui_manager.windowTypes.trainingCenter);
	}

	public void SpeedupSlot(int slotID){
		TrainCenterControl tcc = trainCenterControl.GetComponent<TrainCenterControl> ();
		tcc.SpeedupSlot (openedTrainCenterID,slotID);
	}

	public void UpdateSlots(){
		// Re-reads the open center's slot states and re-customizes slot0 to slot2, the same way as
		// when the window opens.
		foreach (Transform t in gymWindowRender.GetComponentsInChildren<Transform>()) {
			if (t.gameObject.name == "addSlots") {
				slots = t;

				UserModules thisUM = dataObj.GetComponentInChildren<UserModules>();
				TrainCenter thisTC = thisUM.GetTraningCenterByID(openedTrainCenterID);

				foreach (Transform ts in t.GetComponentsInChildren<Transform>()) {
					if (ts.name == "slot0") {
						GymSlot gym0 = thisTC.allSlots [0];
						ts.GetComponent<GymSlotControl> ().ChangeState (gym0.GetState ());
						CustomizeSlotInfo (ts, gym0);
					}
					if (ts.name == "slot1") {
						GymSlot gym1 = thisTC.allSlots [1];
						ts.GetComponent<GymSlotControl> ().ChangeState (gym1.GetState ());
						CustomizeSlotInfo (ts, gym1);
					}
					if (ts.name == "slot2") {
						GymSlot gym2 = thisTC.allSlots [2];
						ts.GetComponent<GymSlotControl> ().ChangeState (gym2.GetState ());
						CustomizeSlotInfo (ts, gym2);
					}
				}
			}
		}
	}

	public void UpdatePlayers(){
		gymWindowRender.GetComponent<GymScrollControl> ().UpdatePlayers ();
	}
}
