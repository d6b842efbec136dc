/*
 * Lists the user's ships whose state casts to 0 as rows in a vertical scroll area. ShowShips picks
 * prefabItem or prefabAltItem depending on emptyBerth, positions each clone, and then
 * CustomizeListObject fills in the name, capacity, icon, rarity background and the "place" button.
 * slotNum stays the ship's index in userShips, not its row position, because skipped ships still
 * advance i.
 */
using UnityEngine;

public class gui_harbor_scroll_control : tk2dUIBaseDemoController
{
	public GameObject dataObj;
	private bool isDebug;


	public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
	public tk2dUILayout berthNum;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout lastListItem;

	private controlScript cS;
	private gui_message_hendler gMH;
	private bool emptyBerth;
	
	private void CustomizeListObject(Transform contentRoot, int slotNum)
	{
		Transform[] list_children = contentRoot.GetComponentsInChildren<Transform>();
		user_ships tmp_ships = dataObj.GetComponent<user_ships>();
		foreach (Transform tmpTransform in list_children)
		{
			if (tmpTransform.gameObject.name == "name")
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = tmp_ships.userShips[slotNum].name;
			}
			if (tmpTransform.gameObject.name == "ppl")
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = tmp_ships.userShips[slotNum].GetShipCapacity().ToString();
			}
			if (tmpTransform.gameObject.name == "img")
			{
				tk2dSprite tmpSprite = tmpTransform.GetComponent<tk2dSprite>();
				tmpSprite.SetSprite(tmp_ships.userShips[slotNum].GetIcon());
				tmpSprite.MakePixelPerfect();
			}
			if (tmpTransform.gameObject.name == "button" && emptyBerth)
			{
			}
			if (tmpTransform.gameObject.name == "button2" && emptyBerth)
			{
			}
			// Rare ships get the vip background and epic ships the event background; other
			// rarities keep the prefab's sprite.
			if (tmpTransform.gameObject.name == "gui_harbor_plashka")
			{
				if (tmp_ships.userShips[slotNum].rarity == shipClass.shipRarities.rare)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponent<tk2dSprite>();
					tmpSprite.SetSprite("harbor_plashka_vip");
				}
				else if (tmp_ships.userShips[slotNum].rarity == shipClass.shipRarities.epic)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponent<tk2dSprite>();
					tmpSprite.SetSprite("harbor_plashka_event");
				}

			}
			// Sends "SetShipInBerth" with the ship id to the object named "GUIControl".
			if (tmpTransform.gameObject.name == "place")
			{
				tk2dButtonParam tmpParam = tmpTransform.GetComponent<tk2dButtonParam>();
				tmpParam.messageName = "SetShipInBerth";
				tmpParam.targetObject = GameObject.Find("GUIControl");
				tmpParam.param = tmp_ships.userShips[slotNum].id;
			}
			if (tmpTransform.gameObject.name == "unload")
			{
			}
		}
	}
	public void ShowShips(GameObject dataObj)
	{
		this.dataObj = dataObj;
		// Hides the template so that only the configured clones are visible.
		DoSetActive(prefabItem.transform, false);

		float x = -0.2f;
		float deltaX = 0.32f;
		
		user_ships tmp_ships = dataObj.GetComponent<user_ships>();
		for (int i = 0; i < tmp_ships.userShips.Count; i++)
		{
			if ((int)tmp_ships.userShips[i].currentState == 0)
			{
				tk2dUILayout instance;
				if (!emptyBerth)
				{
					instance = (tk2dUILayout)(Instantiate(prefabItem));
				}
				else
				{
					instance = (tk2dUILayout)(Instantiate(prefabAltItem));
				}
				instance.transform.parent = manualScrollableArea.contentContainer.transform;
				instance.transform.localPosition = new Vector3(0.45f, x, 0);
				DoSetActive(instance.transform, true);
				CustomizeListObject(instance.transform, i);
				x -= deltaX;
			}
			
		}
		// Same spacing as the other lists: n shown ships give ContentLength 0.2 + 0.32·(n-1) +
		// 0.3, so 2 ships give 0.82.
		x += deltaX;
		manualScrollableArea.ContentLength = Mathf.Abs(x) + 0.3f;
	}
	
}
