/*
 * Builds the academy's horizontal player list inside a tk2d scrollable area. ShowOrders spawns the
 * defaultPlayer layout for free players and the busyPlayer layout for players in the training
 * center, and makes no item for any other status. It then fills each item's name text and start
 * button. The start button sends StartAcademy with the player's ID to the parent object, which is
 * the AcademyGuiControl object that spawned this window.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiAcademyScrollControl : tk2dUIBaseDemoController 
{
	public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout lastListItem;

	public tk2dUILayout defaultPlayer;
	public tk2dUILayout busyPlayer;

	[SerializeField] private GameObject dataObj;

	private struct Panel
	{
		public Panel(tk2dUILayout panel, int id)
		{
			this.panel = panel;
			this.id = id;
		}
		public tk2dUILayout panel;
		public int id;
	};

	private List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
	private List<Panel> list_panels = new List<Panel>();					



	/// <summary>
	/// Searches every descendant of the item, including its root, by name. "playerName" gets the
	/// player's name, and "startAcademy" gets its button wired to StartAcademy with the player ID
	/// as param.
	/// </summary>
	private void CustomizeListObject(Transform contentRoot, Player player)
	{
		Transform[] allTrans = contentRoot.GetComponentsInChildren<Transform>();

		foreach (Transform trans in allTrans)
		{
			if (trans.gameObject.name == "playerName") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = player.GetName ();
			}else if(trans.gameObject.name == "startAcademy"){
				tk2dButtonOneSprite startButton = trans.GetComponent<tk2dButtonOneSprite>();
				startButton.targetObject = transform.parent.gameObject;
				startButton.param = player.GetPlayerID();
				startButton.messageName = "StartAcademy";
			}
		}
	}

	public void ShowOrders(List<Player> allHabitants)
	{
		float pos = 0.00f;
		float lastPos = -0.2f;
		float itemSizeY = 0.38f;
		float itemSizeX = 0.58f;

		for (int i = 0; i < allHabitants.Count; i++) {
			tk2dUILayout nextItem;
			if (allHabitants [i].GetStatus () == Player.playerStatuses.free) {
				nextItem = Instantiate (defaultPlayer) as tk2dUILayout;
				nextItem.transform.parent = manualScrollableArea.contentContainer.transform;
				nextItem.transform.localPosition = new Vector3 (0.45f + pos, lastPos, 0);
				DoSetActive (nextItem.transform, true);

				CustomizeListObject (nextItem.transform, allHabitants [i]);
				list_allPlanes.Add (nextItem);
				Panel curEl = new Panel (nextItem, allHabitants[i].GetPlayerID());
				list_panels.Add (curEl);
			} else if (allHabitants [i].GetStatus () == Player.playerStatuses.inTrainingCenter) {
				nextItem = Instantiate (busyPlayer) as tk2dUILayout;
				nextItem.transform.parent = manualScrollableArea.contentContainer.transform;
				nextItem.transform.localPosition = new Vector3 (0.45f + pos, lastPos, 0);
				DoSetActive (nextItem.transform, true);

				CustomizeListObject (nextItem.transform, allHabitants [i]);
				list_allPlanes.Add (nextItem);
				Panel curEl = new Panel (nextItem, allHabitants[i].GetPlayerID());
				list_panels.Add (curEl);
			}
			// pos advances for every player, even when no item was made for that status, so each
			// item keeps its index's slot. With three free players the items sit at x 0.45, 1.03
			// and 1.61.
			pos += itemSizeX;
		}
			lastPos += itemSizeY;
		manualScrollableArea.ContentLength = Mathf.Abs (pos);
	}
}
