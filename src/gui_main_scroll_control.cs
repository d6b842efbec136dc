/*
 * Builds a horizontal scroll list of ships, one row per index into cS.list_ships, starting at x 0
 * and stepping by w = -1.39. Start creates the first cS.list_berths.Count + 1 rows, and
 * AddNewScroll appends one more at the running x. Because AddNewScroll relies on cS, emptyBerth
 * and x being set by Start, it must not be called before Start.
 */
using UnityEngine;

public class gui_main_scroll_control : tk2dUIBaseDemoController
{
	private bool tmp_debug;
	public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout lastListItem;

	private controlScript cS;
	private gui_message_hendler gMH;
	/// <summary>
	/// Set in Start when gMH.harbor_berthID is -1; it picks prefabAltItem, shows sell text and
	/// keeps the "place" button in its targeting mode.
	/// </summary>
	private bool emptyBerth;
	private float x = 0;
	private float w = -1.39f;
	
	private void CustomizeListObject(Transform contentRoot, int a)
	{
		Transform[] list_children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (Transform tmpTransform in list_children)
		{
			if (tmpTransform.gameObject.name == "name")
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = cS.list_ships[a].name;
			}
			if (tmpTransform.gameObject.name == "ppl")
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = cS.list_ships[a].ppl_capacity.ToString();
			}
			if (tmpTransform.gameObject.name == "cargo")
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = cS.list_ships[a].cargo_capacity.ToString();
			}
			if (tmpTransform.gameObject.name == "img")
			{
				tk2dSprite tmpSprite = tmpTransform.GetComponent<tk2dSprite>();
				tmpSprite.SetSprite(tmpSprite.GetSpriteIdByName(cS.list_ships[a].spriteName));
				tmpSprite.scale = new Vector3(cS.list_ships[a].scaleFactor,
					cS.list_ships[a].scaleFactor, 1);
			}
			if (tmpTransform.gameObject.name == "button" && emptyBerth)
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = "sell";
			}
			if (tmpTransform.gameObject.name == "button2" && emptyBerth)
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = cS.list_ships[a].shop_cell.ToString();
			}
			// Ships not in a berth, or any ship while emptyBerth is set, get "_GUIControl" as
			// target with their harborID. A berthed ship otherwise switches to the unload sprite
			// and the "UnloadShip" message.
			if (tmpTransform.gameObject.name == "place")
			{
				if (!cS.list_ships[a].inBerth || emptyBerth)
				{
					tk2dButtonParam tmpParam = tmpTransform.GetComponent<tk2dButtonParam>();
					tmpParam.targetObject = GameObject.Find("_GUIControl");
					tmpParam.param = cS.list_ships[a].harborID;
				}
				else if (!emptyBerth)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponent<tk2dSprite>();
					tmpSprite.SetSprite(tmpSprite.GetSpriteIdByName("unload"));
					tk2dButtonParam tmpParam = tmpTransform.GetComponent<tk2dButtonParam>();
					tmpParam.targetObject = GameObject.Find("_GUIControl");
					tmpParam.messageName = "UnloadShip";
					tmpParam.param = cS.list_ships[a].harborID;
					tmpParam.buttonDownSprite = "unload";
					tmpParam.buttonUpSprite = "unload";
					tmpParam.buttonPressedSprite = "unload";
				}
				
			}
			if (tmpTransform.gameObject.name == "unload")
			{
				if (!cS.list_ships[a].inBerth || emptyBerth)
				{
					tk2dButtonParam tmpParam = tmpTransform.GetComponent<tk2dButtonParam>();
					tmpParam.targetObject = GameObject.Find("_GUIControl");
					tmpParam.param = cS.list_ships[a].harborID;
				}
			}
		}
	}
	
	void Start () 
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		gMH = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();
		if(gMH.harbor_berthID == -1)
		{
			emptyBerth = true;
		}
		DoSetActive(prefabItem.transform, false);
		if(tmp_debug)
		{
			Debug.Log("DURARARA!" + (cS.list_berths.Count*3 + 3).ToString());
		} 
		// Builds one row more than there are berths; row i reads cS.list_ships[i].
		for(int i = 0; i < cS.list_berths.Count+1; i++)
		{
			tk2dUILayout instance;
			if(!emptyBerth)
			{
				instance = (tk2dUILayout)(Instantiate(prefabItem));
			}
			else
			{
				instance = (tk2dUILayout)(Instantiate(prefabAltItem));
			}
			instance.transform.parent = manualScrollableArea.contentContainer.transform;
			instance.transform.localPosition = new Vector3(x, 0, - 15);
			DoSetActive(instance.transform, true);
			CustomizeListObject(instance.transform, i);
			x += w;
		}
		// With 2 berths, 3 rows are made, x ends at -4.17, and ContentLength becomes 5.17.
		manualScrollableArea.ContentLength = Mathf.Abs(x) + 1;
		if(tmp_debug)	
		{
			Debug.Log("X is " + x.ToString());
		}
	}

	public void AddNewScroll()
	{
		for(int i = 0; i < 1; i++)
		{
			tk2dUILayout instance;
			if(!emptyBerth)
			{
				instance = (tk2dUILayout)(Instantiate(prefabItem));
			}
			else
			{
				instance = (tk2dUILayout)(Instantiate(prefabAltItem));
			}
			instance.transform.parent = manualScrollableArea.contentContainer.transform;
			instance.transform.localPosition = new Vector3(x, 0, - 15);
			DoSetActive(instance.transform, true);
			// The ship index is recovered from the running offset: after 3 rows, x is -4.17 and x
			// / w rounds to 3, so the new row shows cS.list_ships[3].
			CustomizeListObject(instance.transform, Mathf.RoundToInt(x / w));
			x += w;
		}
		manualScrollableArea.ContentLength = Mathf.Abs(x) + 1;
		if(tmp_debug)	
		{
			Debug.Log("X is " + x.ToString());
		}
	}
}
