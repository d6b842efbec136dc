/*
 * Builds a horizontal list of players in a tk2d scrollable area, one prefabItem per player,
 * showing only the name on the item's "playerName" text. Items start at x 0.45 and move right by
 * 0.58 per player. ContentLength is set to the total width advanced, so four players give 2.32.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiHomeScrollControl : tk2dUIBaseDemoController 
{
	public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout lastListItem;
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
	/// <summary>
	/// Each panel pairs a spawned item with its player ID. Both lists grow with every ShowOrders
	/// call and are not read in this class.
	/// </summary>
	private List<Panel> list_panels = new List<Panel>();					



	private void CustomizeListObject(Transform contentRoot, Player slot)
	{
		Transform[] allTrans = contentRoot.GetComponentsInChildren<Transform>();

		foreach (Transform trans in allTrans)
		{
			if (trans.gameObject.name == "playerName") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = slot.GetName();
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
			nextItem = Instantiate (prefabItem) as tk2dUILayout;
			nextItem.transform.parent = manualScrollableArea.contentContainer.transform;
			nextItem.transform.localPosition = new Vector3 (0.45f + pos, lastPos, 0);
			DoSetActive (nextItem.transform, true);

			CustomizeListObject (nextItem.transform, allHabitants [i]);
			pos += itemSizeX;

			list_allPlanes.Add (nextItem);
			Panel curEl = new Panel (nextItem, allHabitants[i].GetPlayerID());
			list_panels.Add (curEl);
		}
		lastPos += itemSizeY;
		manualScrollableArea.ContentLength = Mathf.Abs (pos);
	}
}
