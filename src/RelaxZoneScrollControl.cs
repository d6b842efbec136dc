/*
 * Builds and refreshes the scrollable player list inside the relax-zone window. ShowOrders spawns
 * one row per unlocked player and fills it from the Player data. list_panels keeps each row's
 * player ID for later lookups. Row clicks come to this component, which highlights the row and
 * forwards to RelaxZoneGuiControl on the parent object; a row's start button messages that parent
 * directly. UpdatePlayers redraws the existing rows in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class RelaxZoneScrollControl : tk2dUIBaseDemoController {
	public tk2dUILayout basePlayer;
	public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout lastListItem;
	public tk2dUILayout playerIdle;
	public tk2dUILayout playerInTime;
	public tk2dUILayout playerComplete;
	/// <summary>
	/// Set by ShowOrders and read by UpdatePlayers, so ShowOrders has to run first.
	/// </summary>
	private Transform dataObj;
	[SerializeField]
	private Transform tmpSelectTime;
	[SerializeField]
	private Transform tmpSlots;
	[SerializeField]
	private Transform fullEnergy;

	private List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
	/// <summary>
	/// Pairs a spawned row with the player ID it shows.
	/// </summary>
	private struct Panel {
		public tk2dUILayout panel;
		public int id;

		public Panel	(tk2dUILayout panel, int id) {
			this.panel = panel;
			this.id = id;
		}
	}
	private List<Panel> list_panels = new List<Panel>();
	/// <summary>
	/// Holds -1 when nothing is highlighted; RemoveOrders does not reset it.
	/// </summary>
	private int selectedPlayer = -1;

	/// <summary>
	/// Fills a row by matching descendant names. langInit is passed to the TextSelector labels
	/// along with their keys.
	/// </summary>
	private void CustomizeListObject(Transform contentRoot, Player player, Transform langInit) {
		Transform[] children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (Transform item in children) {
			if (item.gameObject.name == "playerName") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetName();
			}
			else if (item.gameObject.name == "position") {
				TextSelector tmp = item.GetComponent<TextSelector>();
				tmp.SetLangKey(player.GetPosition().ToString());
				tmp.SetLangInit(langInit);
			}
			else if (item.gameObject.name == "levelValue") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetLevel().ToString();
			}
			else if (item.gameObject.name == "icon") {
				tk2dSprite tmp = item.GetComponent<tk2dSprite>();
				tmp.SetSprite(player.GetIcon());
			}
			else if (item.gameObject.name == "energyValue") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetEnergy().ToString();
				// Energy shows red at 0 and green at the maximum; between those values the colour
				// is not set here.
				if (player.GetEnergy() == 0) 
					tmp.color = new Color(1F, 0, 0, 1);
				else if (player.GetEnergy() == player.GetMaxEnergy()) 
					tmp.color = new Color(0, 1F, 0, 1);
			}
			else if (item.gameObject.name == "energyMax") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetMaxEnergy().ToString();
			}
			else if (item.gameObject.name == "energy") {
				TextSelector tmp = item.GetComponent<TextSelector>();
				tmp.SetLangKey("energy");
				tmp.SetLangInit(langInit);
			}
			else if (item.gameObject.name == "progress") {
				float value = player.GetLevelProgress();
				// A progress of 0.5 gives the bar an x scale of 0.5.
				item.gameObject.transform.localScale = new Vector3(value, 1F, 1F);
			}
			else if (item.gameObject.name == "start") {
				// While energy is below maximum, StartRelax is sent with the player ID; at
				// maximum, FullEnergy is sent.
				tk2dButtonOneSprite tmp = item.GetComponent<tk2dButtonOneSprite>();
				tmp.targetObject = this.transform.parent.gameObject;
				tmp.param = player.GetPlayerID();
				if (player.GetEnergy() != player.GetMaxEnergy()) {
					tmp.messageName = "StartRelax";
				}
				else {
					tmp.messageName = "FullEnergy";
				}
			}
			else if (item.name == "background") {
				// Players in the relax zone or the training center are tinted red; everyone else
				// is white.
				if (player.GetStatus() == Player.playerStatuses.inRelaxZone || player.GetStatus() == Player.playerStatuses.inTrainingCenter) {
					item.GetComponent<tk2dSprite>().color = new Color(1F, 0.1F, 0.1F, 1);
				}
				else {
					item.GetComponent<tk2dSprite>().color = new Color(1F, 1F, 1F, 1);
				}
			}
		}
	}

	private void CustomizePlayerInUpgrade(Transform contentRoot, Player player, TrainCenter.trainingTypes type) {
		Transform[] children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (Transform item in children) {
			if (item.gameObject.name == "playerName") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetName();
			}
			else if (item.gameObject.name == "level_value") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetLevel().ToString();
			}
		}
	}

	/// <summary>
	/// The label reads LevelUp if Player.TestLevelUp accepts the center's XP, otherwise Ready!.
	/// </summary>
	private void CustomizePlayerUpgraded(Transform contentRoot, Player player, TrainCenter tC) {
		Transform[] children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (Transform item in children) {
			if (item.gameObject.name == "playerName") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				tmp.text = player.GetName();
			}
			else if (item.gameObject.name == "value") {
				tk2dTextMesh tmp = item.GetComponent<tk2dTextMesh>();
				if (player.TestLevelUp(tC.GetXpValue())) {
					tmp.text = "LevelUp";
				}
				else {
					tmp.text = "Ready!";
				}
			}
			else if (item.gameObject.name == "start") {
				tk2dButtonOneSprite tmp = item.GetComponent<tk2dButtonOneSprite>();
				tmp.targetObject = this.transform.parent.gameObject;
				tmp.messageName = "StartRelax";
				tmp.param = player.GetPlayerID();
			}
		}
	}

	/// <summary>
	/// Rows are made for unlocked players whose ID is not -1, stacked downward from y 0.15 in steps
	/// of 0.38. The content length is the absolute final position: three rows give 0.15 - 1.14 =
	/// -0.99, so length 0.99, and no rows leave 0.15.
	/// </summary>
	public void ShowOrders(List<Player> allHabitants, Transform dataObj) {
		this.dataObj = dataObj;
		float tmp;
		float stepStateLength = 0F;
		float firstPos = 0.15F;
		float secondPos = 0.38F;
		float thirdPos = 0.58F;
		for (int i = 0; i < allHabitants.Count; i++) {
			if (allHabitants[i].IsUnlocked() && allHabitants[i].GetPlayerID() != -1) {
				var tmpPrefab = (tk2dUILayout)Instantiate(basePlayer);
				tmpPrefab.transform.parent = manualScrollableArea.contentContainer.transform;
				tmpPrefab.transform.localPosition = new Vector3(-0.2F, firstPos, 0F);
				DoSetActive(tmpPrefab.transform, true);
				this.CustomizeListObject(tmpPrefab.transform, allHabitants[i], this.transform);
				tmpPrefab.GetComponent<tk2dUIItem>().sendMessageTarget = this.gameObject;
				tmpPrefab.GetComponent<tk2dUIItem>().param = allHabitants[i].GetPlayerID();
				// The full-energy check runs last, so it overrides both SelectPlayer and
				// CantSelect.
				if (allHabitants[i].GetStatus() == Player.playerStatuses.free) {
					tmpPrefab.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "SelectPlayer";
				}
				else {
					tmpPrefab.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "CantSelect";
				}
				if (allHabitants[i].GetEnergy() == allHabitants[i].GetMaxEnergy()) {
					tmpPrefab.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "FullEnergy";
				}

				firstPos -= secondPos;
				list_allPlanes.Add(tmpPrefab);
				Panel tmpP = new Panel(tmpPrefab, allHabitants[i].GetPlayerID());
				list_panels.Add(tmpP);
				tmp = stepStateLength + thirdPos;
				stepStateLength = (tmp);
			}
		}
		manualScrollableArea.ContentLength = Mathf.Abs(firstPos);
	}

	/// <summary>
	/// The row objects are destroyed and both list_allPlanes and list_panels are cleared.
	/// </summary>
	public void RemoveOrders() {
		foreach (tk2dUILayout item in list_allPlanes) {
			GameObject.Destroy(item.gameObject);
		}
		list_allPlanes.Clear();
		list_panels.Clear();
	}

	/// <summary>
	/// Un-highlights the previous row, tints the clicked row pale yellow and records it, then opens
	/// time selection. That call happens even if no row matches.
	/// </summary>
	public void SelectPlayer(int playerID) {
		foreach (Panel item in this.list_panels) {
			if (item.id == this.selectedPlayer) { 
				foreach (Transform t in item.panel.GetComponentsInChildren<Transform>()) {
					if (t.name == "background") {
						t.GetComponent<tk2dSprite>().color = new Color(1F, 1F, 1F, 1F);
					}
				}
			}
		}
		foreach (Panel item in this.list_panels) {
			if (item.id == playerID) {
				foreach (Transform t in item.panel.GetComponentsInChildren<Transform>()) {
					if (t.name == "background") {
						t.GetComponent<tk2dSprite>().color = new Color(1F, 1F, 0.5F, 1F);
					}
				}
				this.selectedPlayer = playerID;
			}
		}
		var tmpControl = this.transform.parent.GetComponent<RelaxZoneGuiControl>();
		tmpControl.SelectTime(playerID);
	}

	public void CantSelect() {
		Debug.Log("Player is busy!");
	}

	public void FullEnergy() {
		var tmpControl = this.transform.parent.GetComponent<RelaxZoneGuiControl>();
		tmpControl.FullEnergy();
	}

	/// <summary>
	/// Here the click method depends on status alone, while ShowOrders also sends full-energy rows
	/// to FullEnergy.
	/// </summary>
	public void UpdatePlayers() {
		var players = this.dataObj.GetComponentInChildren<UserPlayers>();
		foreach (Panel item in this.list_panels) {
			var player = players.GetPlayerByID(item.id);
			if (player.GetStatus() == Player.playerStatuses.free) {
				item.panel.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "SelectPlayer";
			}
			else {
				item.panel.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "CantSelect";
			}
			this.CustomizeListObject(item.panel.transform, player, this.transform);
		}
	}
}
