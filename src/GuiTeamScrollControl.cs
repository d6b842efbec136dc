/*
 * Builds the team's vertical player list in a tk2d scrollable area and rebuilds it on every
 * ShowOrders, destroying earlier items first. Each item shows the player's name, level, icon and
 * energy, and the energy value colours the text and background. Clicking an item sends SetPlayer
 * with the player ID to the parent object, both through its tk2dUIItem and through a
 * tk2dButtonOneSprite on its root.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiTeamScrollControl : tk2dUIBaseDemoController 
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



	private void CustomizeListObject(Transform contentRoot, Player slot)
	{
		Transform[] allTrans = contentRoot.GetComponentsInChildren<Transform>();

		foreach (Transform trans in allTrans)
		{
			if (trans.gameObject.name == "name") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = slot.GetName();
			} 
			if (trans.gameObject.name == "level") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = slot.GetLevel().ToString();
			} 
			if (trans.gameObject.name == "icon") {
				tk2dSprite text = trans.GetComponent<tk2dSprite> ();
				text.SetSprite( slot.GetIcon());
			}
			if (trans.gameObject.name == "energy") {
				tk2dTextMesh text = trans.GetComponent<tk2dTextMesh> ();
				text.text = slot.GetEnergy ().ToString ();

				// At zero energy the text turns red and the root's BoxCollider is disabled. At
				// full energy the text turns green, and values in between keep the prefab colour.
				if (slot.GetEnergy () == 0) {
					text.color = new Color (1.0f, 0f, 0f, 1.0f);
					contentRoot.GetComponent<BoxCollider> ().enabled = false;
				}
				else if(slot.GetEnergy() == slot.GetMaxEnergy())
					text.color = new Color (0.0f, 1.0f, 0f, 1.0f);
			} else if (trans.name == "background" && slot.GetEnergy() == 0) {
				// Zero-energy players also get a red background sprite.
				trans.GetComponent<tk2dSprite>().color = new Color (1.0f, 0f, 0f, 1.0f);
			}
		}

		tk2dButtonOneSprite button = contentRoot.GetComponent<tk2dButtonOneSprite> ();
		button.targetObject = transform.parent.gameObject;
		button.messageName = "SetPlayer";
		button.param = slot.GetPlayerID();
	}

	public void HideOrders(){
		// Destroys every item built by the last ShowOrders. list_allPlanes is the only record of
		// them, so an item must be added to it to be cleared.
		foreach (tk2dUILayout item in list_allPlanes) {
			Destroy (item.gameObject);
		}
		list_allPlanes.Clear ();
	}

	public void ShowOrders(List<Player> allPlayers)
	{
		HideOrders ();

		// Items start at y -0.2 and step down by 0.38. ContentLength ends as 0.2 + 0.38 × (count −
		// 1) + 0.3, so three players give 1.26.
		float pos = -0.2f;
		float itemSizeY = 0.38f;

		for (int i = 0; i < allPlayers.Count; i++) {
			tk2dUILayout nextItem;
			nextItem = Instantiate (prefabItem) as tk2dUILayout;
			nextItem.transform.parent = manualScrollableArea.contentContainer.transform;
			nextItem.transform.localPosition = new Vector3 (0.01f, pos, 0);
			DoSetActive (nextItem.transform, true);

			CustomizeListObject (nextItem.transform, allPlayers[i]);
			nextItem.GetComponent<tk2dUIItem> ().sendMessageTarget = transform.parent.gameObject;
			nextItem.GetComponent<tk2dUIItem> ().param = allPlayers [i].GetPlayerID ();
			nextItem.GetComponent<tk2dUIItem> ().SendMessageOnClickMethodName = "SetPlayer";
			pos -= itemSizeY;

			list_allPlanes.Add (nextItem);
		}
		pos += itemSizeY;
		manualScrollableArea.ContentLength = Mathf.Abs (pos) + 0.3f;
	}

	public void SetDataObj(Transform dataObj){
		this.dataObj = dataObj.gameObject;
	}
}
