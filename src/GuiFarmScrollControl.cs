/*
 * Builds the farm window's vertical recipe list in a tk2d scrollable area. ShowOrders spawns one
 * prefabItem per farm slot and stacks the items downward. CustomizeListObject fills each item from
 * its slot: localized name keys, icon, crafting time, input and output resource values. It also
 * sets up a "place" button that sends StartCrafting with the slot ID to the parent object.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiFarmScrollControl : tk2dUIBaseDemoController 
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
	private List<Panel> list_panels = new List<Panel>();					



	/// <summary>
	/// Every TextSelector named "recipeName" or "name" receives langInit, which ShowOrders passes
	/// as this window's own transform. Only "recipeName" also gets the slot name as its key.
	/// </summary>
	private void CustomizeListObject(Transform contentRoot, FarmSlot slot, Transform langInit)
	{
		Transform[] allTrans = contentRoot.GetComponentsInChildren<Transform>();

		foreach (Transform trans in allTrans)
		{
			if (trans.gameObject.name == "recipeName") {
				TextSelector newSelector = trans.GetComponent<TextSelector>();
				newSelector.SetLangKey(slot.GetName());
				newSelector.SetLangInit (langInit);
			}
			if (trans.gameObject.name == "name"){
				TextSelector newSelector = trans.GetComponent<TextSelector>();
				newSelector.SetLangInit (langInit);
			} else if (trans.gameObject.name == "img") {
				tk2dSprite text = trans.GetComponent<tk2dSprite> ();
				text.SetSprite( slot.GetIcon ());
			} else if (trans.gameObject.name == "discription"){
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				// Shows the crafting time divided by 60, so 120 becomes 2.
				text.text = ((slot.GetCraftingTime ()) / 60).ToString();
			}				 else if (trans.gameObject.name == "cost") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = slot.GetInResource().GetValue().ToString();
			} else if (trans.gameObject.name == "crates") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = slot.GetOutResource().GetValue().ToString();
			}else if(trans.gameObject.name == "place"){
				tk2dButtonOneSprite startButton = trans.GetComponent<tk2dButtonOneSprite>();
				startButton.targetObject = transform.parent.gameObject;
				startButton.messageName = "StartCrafting";
				startButton.param = slot.GetSlotID();
			}
		}
	}

	public void ShowOrders(List<FarmSlot> allSlots)
	{
		float pos = -0.17f;
		float itemSizeY = 0.39f;

		for (int i = 0; i < allSlots.Count; i++) {
			tk2dUILayout nextItem;
			nextItem = Instantiate (prefabItem) as tk2dUILayout;
			nextItem.transform.parent = manualScrollableArea.contentContainer.transform;
			nextItem.transform.localPosition = new Vector3 (0.45f, pos, 0);
			DoSetActive (nextItem.transform, true);

			CustomizeListObject (nextItem.transform, allSlots[i], transform);
			// Items step down by 0.39 from -0.17, so three slots sit at y -0.17, -0.56 and -0.95.
			pos -= itemSizeY;

			list_allPlanes.Add (nextItem);
			Panel curEl = new Panel (nextItem, allSlots[i].GetSlotID());
			list_panels.Add (curEl);
		}
		// Undoes the last step so that pos is the y of the final item. With three slots pos is
		// -0.95 and ContentLength becomes 1.25. With no slots pos is 0.22 and ContentLength
		// becomes 0.52.
		pos += itemSizeY;
		manualScrollableArea.ContentLength = Mathf.Abs (pos) + 0.3f;
	}
}
