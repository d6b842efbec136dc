/*
 * Runs the relax-zone window. Opening it spawns a window prefab, finds its sub-panels by child
 * name, fills the slot widgets from the module's relax slots, and hands the player list to the
 * window's RelaxZoneScrollControl. Buttons are wired at runtime with a message name and a target,
 * so clicks come back as calls to the public methods here. The slots, timeSelect, noSlots,
 * noCrates and fullEnergy panels are toggled so that normally one shows at a time. OpenRelaxZone
 * must run first, because it sets tmpModuleID, relaxZoneWindowRender and the panel references the
 * other methods use.
 */
using UnityEngine;

public class RelaxZoneGuiControl : MonoBehaviour {
	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private Transform relaxZoneControl;
	[SerializeField]
	private Transform resourcesControl;

	[SerializeField]
	private Transform slots;
	[SerializeField]
	private Transform noSlots;
	[SerializeField]
	private Transform timeSelect;
	[SerializeField]
	private Transform noCrates;
	[SerializeField]
	private Transform fullEnergy;
	[SerializeField]
	private GameObject relaxZoneWindow;
	/// <summary>
	/// Created by OpenRelaxZone and destroyed by CloseRelaxZone; UpdateSlots and UpdatePlayers
	/// dereference it, so they need the window open.
	/// </summary>
	private GameObject relaxZoneWindowRender;
	/// <summary>
	/// Stays -1 until OpenRelaxZone stores a module; StartRelax, SpeedupSlot, UnlockSlot and
	/// UpdateSlots look up the zone with it.
	/// </summary>
	private int tmpModuleID = -1;
	private Vector3 correctingPos = new Vector3(-3.4f, 0f, 15f);

	public void OpenRelaxZone(int moduleID) {
		// While the relaxOpening tutorial is unpassed, the tutorial is shown instead and the
		// window never opens.
		foreach (Tutorual item in this.dataObj.GetComponentInChildren<UserTutorials>().GetAllTutorials()) {
			if (item.GetTutorialType() == Tutorual.tutorialTypes.relaxOpening && !item.IsPassed()) {
				var tmp = this.transform.parent.GetComponentInChildren<TutorialsGUIControl>();
				tmp.ShowTutorial(Tutorual.tutorialTypes.relaxOpening);
				return;
			}
		}

		// Camera blocking, priority and window registration happen before the prefab is spawned.
		var guiM = this.transform.parent.GetComponent<gui_manager>();
		guiM.BlockCamera(true);
		guiM.IncreasePriority();
		guiM.WindowOpened(gui_manager.windowTypes.relaxZone);
		this.relaxZoneWindowRender = (GameObject)MonoBehaviour.Instantiate(this.relaxZoneWindow, guiM.GetCameraPos() + correctingPos, Quaternion.identity);
		// RelaxZoneScrollControl reaches this component through transform.parent, which works only
		// because of this parenting.
		this.relaxZoneWindowRender.transform.parent = base.gameObject.transform;
		this.relaxZoneWindowRender.GetComponent<LangInit>().SetLangControl(guiM.GetLangControl());
		// The search covers all descendants, and it replaces the serialized panel fields with the
		// instances inside the new window; a name not found leaves the old value.
		var tmpTransforms = this.relaxZoneWindowRender.GetComponentsInChildren<Transform>();
		foreach (Transform item in tmpTransforms) {
			if (item.gameObject.name == "close") {
				var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
				tmp.messageName = "CloseRelaxZone";
				tmp.targetObject = this.gameObject;
			}
			else if (item.gameObject.name == "addSlots") {
				this.slots = item;
				var modules = dataObj.GetComponentInChildren<UserModules>();
				// slot0 to slot2 map to relaxSlots indices 0 to 2; each gets its visual state,
				// then its texts and button through CustomizeSlotInfo.
				var relaxZone = modules.GetRelaxZoneByID(moduleID);
				foreach (Transform t in item.GetComponentsInChildren<Transform>()) {
					if (t.name == "slot0") {
						var tmpSlot = relaxZone.relaxSlots[0];
						t.GetComponent<RelaxSlotControl>().ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(t, tmpSlot);
					}
					if (t.name == "slot1") {
						var tmpSlot = relaxZone.relaxSlots[1];
						t.GetComponent<RelaxSlotControl>().ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(t, tmpSlot);
					}
					if (t.name == "slot2") {
						var tmpSlot = relaxZone.relaxSlots[2];
						t.GetComponent<RelaxSlotControl>().ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(t, tmpSlot);
					}

				}

			}
			else if (item.gameObject.name == "selectTime") {
				this.timeSelect = item;
				item.gameObject.SetActive(false);
			}
			else if (item.gameObject.name == "noSlots") {
				this.noSlots = item;
				item.gameObject.SetActive(false);
			}
			else if (item.gameObject.name == "noCrates") {
				this.noCrates = item;
				item.gameObject.SetActive(false);
			}
			else if (item.gameObject.name == "fullEnergy") {
				this.fullEnergy = item;
				item.gameObject.SetActive(false);
			}
		}
		// The module ID is kept for later button callbacks; ShowOrders then builds rows from the
		// data object.
		this.tmpModuleID = moduleID;
		var players = this.dataObj.GetComponentInChildren<UserPlayers>();
		this.relaxZoneWindowRender.GetComponent<RelaxZoneScrollControl>().ShowOrders(players.GetAllPlayers(), this.dataObj);
	}

	/// <summary>
	/// Destroying the window also destroys the panels the fields point to, so they stay unusable
	/// until the next OpenRelaxZone.
	/// </summary>
	public void CloseRelaxZone() {
		var guiM = this.transform.parent.GetComponent<gui_manager>();
		guiM.WindowClosed(gui_manager.windowTypes.relaxZone);
		MonoBehaviour.Destroy(this.relaxZoneWindowRender);
	}

	/// <summary>
	/// Hides every other panel and shows time selection for one player. Cancel goes back to
	/// CancelSelectTime, and relax20 and relax45 send FastRelax and MediumRelax with the player ID.
	/// The player's name is also written.
	/// </summary>
	public void SelectTime(int playerID) {
		this.noSlots.gameObject.SetActive(false);
		this.slots.gameObject.SetActive(false);
		this.timeSelect.gameObject.SetActive(true);
		this.noCrates.gameObject.SetActive(false);
		this.fullEnergy.gameObject.SetActive(false);
		foreach (Transform item in this.timeSelect.GetComponentsInChildren<Transform>()) {
			if (item.gameObject.name == "cancel") {
				var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
				tmp.messageName = "CancelSelectTime";
				tmp.targetObject = this.gameObject;
			}
			else if (item.gameObject.name == "relax20") {
				var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
				tmp.messageName = "FastRelax";
				tmp.param = playerID;
				tmp.targetObject = this.gameObject;
				foreach (Transform t in item.GetComponentsInChildren<Transform>()) {
					// Both value labels get fixed strings and are not read from the relax types.
					if (t.name == "value") { 
						var text = t.GetComponentInChildren<tk2dTextMesh>();
						text.text = "1";
					}
				}
			}
			else if (item.gameObject.name == "relax45") {
				var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
				tmp.messageName = "MediumRelax";
				tmp.param = playerID;
				tmp.targetObject = this.gameObject;
				foreach (Transform t in item.GetComponentsInChildren<Transform>()) {
					if (t.name == "value") { 
						var text = t.GetComponentInChildren<tk2dTextMesh>();
						text.text = "8";
					}
				}
			}
			else if (item.gameObject.name == "name") {
				var tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = this.dataObj.GetComponentInChildren<UserPlayers>().GetPlayerByID(playerID).GetName();
			}
		}
	}

	/// <summary>
	/// After starting the relax, the rows are refreshed so the player's status and click method
	/// update.
	/// </summary>
	public void FastRelax(int playerID) {
		StartRelax(playerID, RelaxZoneControl.relaxTypes.relax20);
		this.relaxZoneWindowRender.GetComponent<RelaxZoneScrollControl>().UpdatePlayers();
	}

	public void MediumRelax(int playerID) {
		StartRelax(playerID, RelaxZoneControl.relaxTypes.relax45);
		this.relaxZoneWindowRender.GetComponent<RelaxZoneScrollControl>().UpdatePlayers();
	}

	public void FullEnergy() {
		this.fullEnergy.gameObject.SetActive(true);
		this.noSlots.gameObject.SetActive(false);
		this.timeSelect.gameObject.SetActive(false);
		this.noCrates.gameObject.SetActive(false);
		this.slots.gameObject.SetActive(false);
		foreach (Transform item in this.fullEnergy.GetComponentsInChildren<Transform>()) {
			if (item.gameObject.name == "cancel") {
				var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
				tmp.messageName = "CancelSelectTime";
				tmp.targetObject = this.gameObject;
			}
		}
	}

	/// <summary>
	/// Three outcomes. With no free slot, noSlots appears. If StartRelaxing returns false, noCrates
	/// appears. On success, the slot panel is shown again after refreshing it from the model. The
	/// cancel button on each failure panel leads back through CancelSelectTime.
	/// </summary>
	public void StartRelax(int playerID, RelaxZoneControl.relaxTypes type) {
		this.timeSelect.gameObject.SetActive(false);
		var modules = this.dataObj.GetComponentInChildren<UserModules>();
		var relaxZone = modules.GetRelaxZoneByID(this.tmpModuleID);
		if (!relaxZone.IsFreeSlostExist()) {
			this.noSlots.gameObject.SetActive(true);
			foreach (Transform item in this.noSlots.GetComponentsInChildren<Transform>()) {
				if (item.gameObject.name == "cancel") {
					var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
					tmp.messageName = "CancelSelectTime";
					tmp.targetObject = this.gameObject;
				}
			}
		}
		else {
			var userRes = this.dataObj.GetComponentInChildren<Users_resources>();
			var relaxControl = this.relaxZoneControl.GetComponent<RelaxZoneControl>();
			if (relaxControl.StartRelaxing(playerID, this.tmpModuleID, type)) {
				this.slots.gameObject.SetActive(true);
				// GetComponentInChildren returns the slots transform itself, and enumerating a
				// Transform visits only direct children, so the slot objects must sit directly
				// under the slot panel here.
				foreach (Transform item in this.slots.GetComponentInChildren<Transform>()) {
					if (item.name == "slot0") {
						var tmpSlot = relaxZone.relaxSlots[0];
						var tmp = item.GetComponent<RelaxSlotControl>();
						tmp.ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(item, tmpSlot);
					}
					else if (item.name == "slot1") {
						var tmpSlot = relaxZone.relaxSlots[1];
						var tmp = item.GetComponent<RelaxSlotControl>();
						tmp.ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(item, tmpSlot);
					}
					else if (item.name == "slot2") {
						var tmpSlot = relaxZone.relaxSlots[2];
						var tmp = item.GetComponent<RelaxSlotControl>();
						tmp.ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(item, tmpSlot);
					}
					else if (item.name == "slot3") {
						var tmpSlot = relaxZone.relaxSlots[3];
						var tmp = item.GetComponent<RelaxSlotControl>();
						tmp.ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(item, tmpSlot);
					}
				}
			}
			else {
				Debug.Log("No resource");
				this.noCrates.gameObject.SetActive(true);
				foreach (Transform item in this.noCrates.GetComponentsInChildren<Transform>()) {
					if (item.gameObject.name == "cancel") {
						var tmp = item.gameObject.GetComponent<tk2dButtonOneSprite>();
						tmp.messageName = "CancelSelectTime";
						tmp.targetObject = this.gameObject;
					}
				}
			}
		}
	}

	/// <summary>
	/// noCrates keeps whatever visibility it had.
	/// </summary>
	public void ShowSlots() {
		this.noSlots.gameObject.SetActive(false);
		this.timeSelect.gameObject.SetActive(false);
		this.slots.gameObject.SetActive(true);
		this.fullEnergy.gameObject.SetActive(false);
	}

	/// <summary>
	/// Every cancel button wired here ends in this method.
	/// </summary>
	public void CancelSelectTime() {
		this.noSlots.gameObject.SetActive(false);
		this.timeSelect.gameObject.SetActive(false);
		this.noCrates.gameObject.SetActive(false);
		this.slots.gameObject.SetActive(true);
		this.fullEnergy.gameObject.SetActive(false);
	}

	/// <summary>
	/// A closed slot shows its upgrade cost, and its button sends UnlockSlot with the slot id. A
	/// working slot shows the occupant's name and icon, its button sends SpeedupSlot, and its
	/// RelaxSlotControl starts a timer for slot.timerID. Any other state is left untouched.
	/// </summary>
	private void CustomizeSlotInfo(Transform target, RelaxSlot slot) {
		if (slot.GetState() == RelaxSlot.slotStates.closed) {
			foreach (Transform item in target.GetComponentsInChildren<Transform>()) {
				if (item.name == "value") {
					var tmpText = item.GetComponent<tk2dTextMesh>();
					tmpText.text = slot.upgradeCost.GetValue().ToString();
				}
			}
			var tmpItem = target.GetComponent<tk2dButtonOneSprite>();
			tmpItem.messageName = "UnlockSlot";
			tmpItem.targetObject = this.gameObject;
			tmpItem.param = slot.id;
		}
		else if (slot.GetState() == RelaxSlot.slotStates.working) {
			var playerControl = this.dataObj.GetComponentInChildren<UserPlayers>();
			var player = playerControl.GetPlayerByID(slot.playerID);
			foreach (Transform item in target.GetComponentsInChildren<Transform>()) {
				if (item.name == "level") {
					var tmpText = item.GetComponent<tk2dTextMesh>();
					tmpText.text = player.GetName();
				}
				if (item.name == "icon") {
					var tmpIcon = item.GetComponent<tk2dSprite>();
					tmpIcon.SetSprite(player.GetIcon());
				}
			}
			var tmpItem = target.GetComponent<tk2dButtonOneSprite>();
			tmpItem.messageName = "SpeedupSlot";
			tmpItem.targetObject = this.gameObject;
			tmpItem.param = slot.id;
			// Searched under the grandparent, one level above the gui_manager object.
			var speedPanel = this.transform.parent.transform.parent.GetComponentInChildren<SpeedupControl>();
			var tmp = target.GetComponent<RelaxSlotControl>();
			tmp.StartTimer(this.dataObj, slot.timerID, speedPanel);
		}
	}

	public void SpeedupSlot(int slotID) {
		Debug.Log("Code for speedup slot");
		var tmp = this.relaxZoneControl.GetComponent<RelaxZoneControl>();
		tmp.SpeedupSlot(this.tmpModuleID, slotID);
	}

	/// <summary>
	/// The window is closed after unlocking instead of being refreshed.
	/// </summary>
	public void UnlockSlot(int slotID) {
		Debug.Log("Code for Unlock slot");
		var tmp = this.relaxZoneControl.GetComponent<RelaxZoneControl>();
		tmp.UnlockSlot(this.tmpModuleID, slotID);
		var gui = this.transform.parent.GetComponent<gui_manager>();
		gui.CloseWindow(gui_manager.windowTypes.relaxZone);
	}

	/// <summary>
	/// Re-finds the slot panel by name and re-reads slots 0 to 2 from the model.
	/// </summary>
	public void UpdateSlots() {
		var tmpTransforms = this.relaxZoneWindowRender.GetComponentsInChildren<Transform>();
		foreach (Transform item in tmpTransforms) {
			if (item.gameObject.name == "addSlots") {
				this.slots = item;
				var modules = dataObj.GetComponentInChildren<UserModules>();
				var relaxZone = modules.GetRelaxZoneByID(this.tmpModuleID);
				foreach (Transform t in item.GetComponentsInChildren<Transform>()) {
					if (t.name == "slot0") {
						var tmpSlot = relaxZone.relaxSlots[0];
						t.GetComponent<RelaxSlotControl>().ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(t, tmpSlot);
					}
					else if (t.name == "slot1") {
						var tmpSlot = relaxZone.relaxSlots[1];
						t.GetComponent<RelaxSlotControl>().ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(t, tmpSlot);
					}
					else if (t.name == "slot2") {
						var tmpSlot = relaxZone.relaxSlots[2];
						t.GetComponent<RelaxSlotControl>().ChangeState(tmpSlot.GetState());
						this.CustomizeSlotInfo(t, tmpSlot);
					}
				}
			}
		}
	}

	public void UpdatePlayers() {
		this.relaxZoneWindowRender.GetComponent<RelaxZoneScrollControl>().UpdatePlayers();
	}
}
