/*
 * Builds a vertical scroll list of crafting recipes for one crafting type and keeps per-slot
 * countdown text up to date. ShowOrders stores the data and crafting objects, clones one row per
 * recipe from prefabItem into the scroll area, and fills each row by finding child objects by
 * GameObject name. Start looks up the scene control objects that UpdateButtons depends on. Once
 * StartTimer raises updateTimers, Update polls the transport slots every frame and writes minutes
 * and seconds into the panels in list_panels whose id matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class gui_crafting_scroll_control : tk2dUIBaseDemoController
{
	public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
	public tk2dUIScrollableArea manualScrollableArea;
	public tk2dUILayout lastListItem;

	/// <summary>
	/// Filled in Start by looking up "_Control" and "_GUIControl", so UpdateButtons only works
	/// after Start has run.
	/// </summary>
	private controlScript cS;
	private gui_message_hendler gMH;
	/// <summary>
	/// Carries the user_recipes, user_resources, user_transport and user_timers components;
	/// ShowOrders replaces it with the object passed in.
	/// </summary>
	[SerializeField]private GameObject dataObj;
	/// <summary>
	/// Rows in creation order, one per recipe, which UpdateButtons indexes with a 1-based number.
	/// </summary>
	private List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
	private List<GameObject> list_timers = new List<GameObject>();
	private GameObject craftingObj;
	private bool updateTimers;
	/// <summary>
	/// Looked up by slot id in StartTimer and UpdateTimer; every entry with a matching id is
	/// touched, not just the first.
	/// </summary>
	private List<Panel> list_panels = new List<Panel>();
	
	/// <summary>
	/// Being a struct, foreach hands out copies, so changing a Panel's fields inside those loops
	/// would not change the list.
	/// </summary>
	struct Panel
	{
		public tk2dUILayout panel;
		public int id;
		
		public Panel(tk2dUILayout panel, int id)
		{
			this.panel = panel;
			this.id = id;
		}
	}
	/// <summary>
	/// Walks every transform under the row, including the root, and reacts only to children named
	/// "name", "item0" to "item4" and "start". "item0" shows the output icon; "item1" to "item4"
	/// show up to four ingredients, and inputs past the fourth are not displayed.
	/// </summary>
	private void CustomizeListObject(Transform contentRoot, recipeClass recipe, GameObject controlObj)
	{
		user_recipes tmp_recipes = dataObj.GetComponent<user_recipes>();
		Transform[] list_children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (Transform tmpTransform in list_children)
		{
			if (tmpTransform.gameObject.name == "name")
			{
				tk2dTextMesh tmpMesh = tmpTransform.GetComponent<tk2dTextMesh>();
				tmpMesh.text = recipe.GetName();
			}
			if (tmpTransform.gameObject.name == "item0")
			{
				tk2dSprite tmpSprite = tmpTransform.GetComponentInChildren<tk2dSprite>();
				user_resources tmp_res = dataObj.GetComponent<user_resources>();
				tmpSprite.SetSprite(tmp_res.GetElementByType(recipe.GetOutType()).GetIcon());
			}
			// Slot k is filled from input index k-1 only when the recipe has more than k-1 inputs.
			// For example, with 2 inputs, item1 and item2 get icons and counts, while item3 and
			// item4 are hidden.
			if (tmpTransform.gameObject.name == "item1")
			{
				if (recipe.GetInCompCount() > 0)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponentInChildren<tk2dSprite>();
					user_resources tmp_res = dataObj.GetComponent<user_resources>();
					tmpSprite.SetSprite(tmp_res.GetElementByType(recipe.GetInType(0)).GetIcon());
					tk2dTextMesh tmpMesh = tmpTransform.GetComponentInChildren<tk2dTextMesh>();
					tmpMesh.text = recipe.GetInCount(0).ToString();
				}
				else
				{
					tmpTransform.gameObject.SetActive(false);
				}
			}
			if (tmpTransform.gameObject.name == "item2")
			{
				if (recipe.GetInCompCount() > 1)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponentInChildren<tk2dSprite>();
					user_resources tmp_res = dataObj.GetComponent<user_resources>();
					tmpSprite.SetSprite(tmp_res.GetElementByType(recipe.GetInType(1)).GetIcon());
					tk2dTextMesh tmpMesh = tmpTransform.GetComponentInChildren<tk2dTextMesh>();
					tmpMesh.text = recipe.GetInCount(1).ToString();
				}
				else
				{
					tmpTransform.gameObject.SetActive(false);
				}
			}
			if (tmpTransform.gameObject.name == "item3")
			{
				if (recipe.GetInCompCount() > 2)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponentInChildren<tk2dSprite>();
					user_resources tmp_res = dataObj.GetComponent<user_resources>();
					tmpSprite.SetSprite(tmp_res.GetElementByType(recipe.GetInType(2)).GetIcon());
					tk2dTextMesh tmpMesh = tmpTransform.GetComponentInChildren<tk2dTextMesh>();
					tmpMesh.text = recipe.GetInCount(2).ToString();
				}
				else
				{
					tmpTransform.gameObject.SetActive(false);
				}
			}
			if (tmpTransform.gameObject.name == "item4")
			{
				if (recipe.GetInCompCount() > 3)
				{
					tk2dSprite tmpSprite = tmpTransform.GetComponentInChildren<tk2dSprite>();
					user_resources tmp_res = dataObj.GetComponent<user_resources>();
					tmpSprite.SetSprite(tmp_res.GetElementByType(recipe.GetInType(3)).GetIcon());
					tk2dTextMesh tmpMesh = tmpTransform.GetComponentInChildren<tk2dTextMesh>();
					tmpMesh.text = recipe.GetInCount(3).ToString();
				}
				else
				{
					tmpTransform.gameObject.SetActive(false);
				}
			}
			// Wires the row's button to send "StartCrafting" with this recipe's id to the given
			// control object.
			if (tmpTransform.gameObject.name == "start")
			{
				tk2dButtonParam tmpParam = tmpTransform.GetComponent<tk2dButtonParam>();
				tmpParam.messageName = "StartCrafting";
				tmpParam.param = recipe.GetRecipeID();
				tmpParam.targetObject = controlObj;
			}
		}
	}
	/// <summary>
	/// Rows are never cleared here, so calling this again appends to the existing rows and to
	/// list_allPlanes.
	/// </summary>
	public void ShowOrders(GameObject dataObj, recipeClass.craftingTypes type, GameObject craftingObj)
	{
		this.dataObj = dataObj;
		this.craftingObj = craftingObj;
		user_recipes tmp_recipes = dataObj.GetComponent<user_recipes>();
		float x = -0.2f;
		float deltaX = 0.32f;
		
		craftingClass tmpCrafting = tmp_recipes.GetCraftingByType(type);
		for (int i = 0; i < tmpCrafting.recipesList.Count; i++)
		{
			// The clone is activated before it is filled, since GetComponentsInChildren without
			// includeInactive skips inactive children.
			tk2dUILayout instance = (tk2dUILayout)(Instantiate(prefabItem));
			instance.transform.parent = manualScrollableArea.contentContainer.transform;
			instance.transform.localPosition = new Vector3(0.45f, x, 0);
			DoSetActive(instance.transform, true);
			CustomizeListObject(instance.transform, tmpCrafting.recipesList[i], craftingObj);
			x -= deltaX;
			list_allPlanes.Add(instance);
		}
		// Undoes the last step so that x holds the final row's position. With 3 recipes, rows sit
		// at -0.2, -0.52 and -0.84, x ends at -1.16 and is raised back to -0.84, giving
		// ContentLength 1.14.
		x += deltaX;
		manualScrollableArea.ContentLength = Mathf.Abs(x) + 0.3f;
	}
	void Start ()
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		gMH = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();
		// Hides the template; clones copy this inactive state, which is why ShowOrders activates
		// each one.
		DoSetActive(prefabItem.transform, false);
	}
	void CustomizeButton(GameObject tmpObj, int slotID)
	{
	}
	/// <summary>
	/// a is 1-based and is decremented to index both list_allPlanes and cS.list_allBusses. When
	/// that bus is unlocked, the "place" child is rewired to send "SwitchBusMain" with the bus id
	/// to "_GUIControl"; "level" and "level_count" are hidden in every case.
	/// </summary>
	public void UpdateButtons(int a)
	{
		Debug.Log("updating buttons");
		a--;
		list_allPlanes[a].GetComponent<gui_busses_showUnlockedInfo>().ShowInfo();
		Transform[] childs = list_allPlanes[a].GetComponentsInChildren<Transform>();
		foreach(Transform trans in childs)
		{
			if(trans.gameObject.name == "place" && cS.list_allBusses[a].unlocked)
			{
				tk2dSprite tmpSprite = trans.GetComponent<tk2dSprite>();
				tmpSprite.SetSprite("place");
				tk2dButtonParam tmpParam = trans.GetComponent<tk2dButtonParam>();
				tmpParam.targetObject = GameObject.Find("_GUIControl");
				tmpParam.messageName = "SwitchBusMain";
				tmpParam.param = cS.list_allBusses[a].id;
				tmpParam.buttonPressedSprite = "place";
				tmpParam.buttonUpSprite = "place";
				tmpParam.buttonDownSprite = "place";
				Transform[] children = trans.GetComponentsInChildren<Transform>();
				foreach(Transform t in children)
				{
					if(t.gameObject.name == "button")
					{
						t.GetComponent<tk2dTextMesh>().text = "place";
					}
					if(t.gameObject.name == "button2")
					{
						t.GetComponent<tk2dTextMesh>().text = "place";
					}
				}
			}
			if(trans.gameObject.name == "level")
			{
				trans.gameObject.SetActive(false);
			}
			if(trans.gameObject.name == "level_count")
			{
				trans.gameObject.SetActive(false);
			}
		}
	}
	public void StartTimer(int slotId)
	{
		// The flag is never cleared in this class, so once it is set, Update keeps polling every
		// frame.
		updateTimers = true;
		foreach(Panel a in list_panels)
		{
			if (a.id == slotId)
			{
				Transform[] children = a.panel.GetComponentsInChildren<Transform>();
				foreach (Transform t in children)
				{
					if (t.gameObject.name == "ButtonsSelector")
					{
						CustomizeButton(t.gameObject, slotId);
					}
					
				}
			}
		}
	}
	/// <summary>
	/// Only slots whose timer is not -1 and that are not ready get refreshed; the remaining seconds
	/// come from user_timers for that timer.
	/// </summary>
	void Update()
	{
		if(updateTimers)
		{
			user_transport tmpTransport = dataObj.GetComponent<user_transport>();
			user_timers tmpTimers = dataObj.GetComponent<user_timers>();
			
			for(int i = 0; i < tmpTransport.transportSlots.Count; i++)
			{
				if(tmpTransport.transportSlots[i].GetTimer() != -1 && !tmpTransport.transportSlots[i].IsReady())
				{
					UpdateTimer(tmpTransport.transportSlots[i].GetID(), tmpTimers.GetTimerSeconds(tmpTransport.transportSlots[i].GetTimer()));
				}
			}
		}
	}
	void UpdateTimer(int slotID, int seconds)
	{
		user_transport tmpTransport = dataObj.GetComponent<user_transport>();
		user_timers tmpTimers = dataObj.GetComponent<user_timers>();
		foreach(Panel p in list_panels)
		{
			if(p.id == slotID)
			{
				Transform[] children = p.panel.GetComponentsInChildren<Transform>();
				// Splits the total into whole minutes and leftover seconds without zero padding:
				// 125 gives "2" and "5". The "h" text is always cleared.
				int m = seconds / 60;
				int s = seconds - m*60;
				foreach (Transform t in children)
				{
					if (t.gameObject.name == "h")
					{
						tk2dTextMesh tmpTextMesh = t.GetComponent<tk2dTextMesh>();
						tmpTextMesh.text = "";
					}
					if (t.gameObject.name == "m")
					{
						tk2dTextMesh tmpTextMesh = t.GetComponent<tk2dTextMesh>();
						tmpTextMesh.text = m.ToString();
					}
					if (t.gameObject.name == "s")
					{
						tk2dTextMesh tmpTextMesh = t.GetComponent<tk2dTextMesh>();
						tmpTextMesh.text = s.ToString();
					}
				}
			}
		}	
	}

}
