/*
 * Lists the transport slots that are not in use as rows in a scrollable area and keeps their
 * timers and action buttons current. ShowOrders must run first: it stores dataObj, whose
 * user_transport and user_timers components Update reads every frame, and transportObj, which
 * receives the buttons' messages. Each row is kept with its slot ID in list_panels, because
 * skipping in-use slots means row positions do not line up with slot indices. Once a shown slot
 * has a running timer, Update rewrites that row's countdown every frame. It also drives a separate
 * refresh countdown whenever a refreshTransportOrders timer exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class gui_transportOrders_scroll_control : tk2dUIBaseDemoController
{
	/// <summary>
	/// Pairs a row with its transport slot ID so that StartTimer, UpdateTimer and UpdateButtons can
	/// find a row by ID.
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
	public tk2dUILayout 							prefabItem;
	public tk2dUILayout 							prefabAltItem;
	public tk2dUIScrollableArea 					manualScrollableArea;
	public tk2dUILayout 							lastListItem;
	private List<tk2dUILayout >						list_allPlanes = new List<tk2dUILayout >();
	private List<GameObject> list_timers = new List<GameObject>();

	[SerializeField] private GameObject dataObj;
	private GameObject transportObj;

	/// <summary>
	/// Set once a shown slot has a timer; from then on Update polls the countdown of every shown
	/// slot.
	/// </summary>
	private bool updateTimers;

	private controlScript 							cS;
	private gui_message_hendler 					gMH;
	[SerializeField] private Transform refreshTimer;
	private bool isUpdateRefreshTimer;

	[SerializeField] private Transform maxPlaces;

	private List<Panel> list_panels = new List<Panel>();


	/// <summary>
	/// Fills one row from transportSlots[slotNum] by matching the names of its descendants; slotNum
	/// is the slot index, not the row index.
	/// </summary>
	void CustomizeListObject(Transform contentRoot, int slotNum)
	{
		var shipContoller = dataObj.GetComponent<user_transport>();
		var timerConroller = dataObj.GetComponent<user_timers>();
		var children = contentRoot.GetComponentsInChildren<Transform>();
		foreach (var child in children)
		{
			if(child.gameObject.name == "name")
			{
				var text = child.GetComponent<tk2dTextMesh>();
				text.text = shipContoller.transportSlots[slotNum].GetTransportName();
				// A ready slot shows R.E.A.D.Y. in place of its name and hides its h, m and s
				// fields below.
				if(shipContoller.transportSlots[slotNum].IsReady())
				{
					text.text = "R.E.A.D.Y.";
				}
				
			}
			if(child.gameObject.name == "img")
			{
				var buster = shipContoller.transportSlots[slotNum].GetTransportIcon();

				var image = child.GetComponent<tk2dSprite>();

				// The icon is looked up by sprite name, and MakePixelPerfect then adjusts the
				// scale to suit the newly set sprite.
				image.SetSprite(image.GetSpriteIdByName(buster));
				image.MakePixelPerfect();
			}
			if(child.gameObject.name == "ButtonsSelector")
			{
				CustomizeButton(child.gameObject, shipContoller.transportSlots[slotNum].GetID());
			}
			if(child.gameObject.name == "count")
			{
				var text = child.GetComponent<tk2dTextMesh>();
				int default_people = shipContoller.transportSlots[slotNum].GetDefaultPeople();
				text.text = default_people.ToString();;
			}
			if(child.gameObject.name == "time")
			{
				// A timer ID of -1 means the slot has no timer; any other value turns on per-frame
				// countdown updates.
				if(shipContoller.transportSlots[slotNum].GetTimer() != -1)
				{
					updateTimers = true;
				}
			}
			if(child.gameObject.name == "h")
			{
				if(shipContoller.transportSlots[slotNum].IsReady())
				{
					child.gameObject.SetActive(false);
				}
				else
				{
					var text = child.GetComponent<tk2dTextMesh>();
					int default_sec = shipContoller.transportSlots[slotNum].GetDefaultSec();
					// The h, m and s fields split the slot's default duration: 3725 seconds gives
					// 3725 / 3600 = 1 h, (3725 - 3600) / 60 = 2 m and 3725 % 60 = 5 s.
					int hours = default_sec/3600;
					
					text.text = hours.ToString();
				}
			}
			if(child.gameObject.name == "m")
			{
				if(shipContoller.transportSlots[slotNum].IsReady())
				{
					child.gameObject.SetActive(false);
				}
				else
				{
					var text = child.GetComponent<tk2dTextMesh>();
					int default_sec = shipContoller.transportSlots[slotNum].GetDefaultSec();
					int minutes = (default_sec - 3600 * (default_sec / 3600)) / 60;
					
					text.text = minutes.ToString();;
				}
			}
			if(child.gameObject.name == "s")
			{
				if(shipContoller.transportSlots[slotNum].IsReady())
				{
					child.gameObject.SetActive(false);
				}
				else
				{
					var text = child.GetComponent<tk2dTextMesh>();
					int default_sec = shipContoller.transportSlots[slotNum].GetDefaultSec();
					int seconds = default_sec % 60;;
					
					text.text = seconds.ToString();
				}
			}
		}
	}

	public void ShowOrders(GameObject dataObj, GameObject transportObj){
		// Stored for later calls: Update, CustomizeButton and UpdateButtons read dataObj, and
		// every button built for these rows targets transportObj.
		this.dataObj = dataObj;
		this.transportObj = transportObj;
		var shipContoller = dataObj.GetComponent<user_transport>();

		float currentYPos = -0.2f;
		float stepY = 0.32f;
		
		// Only slots not in the inUse state get a row, spaced 0.32 apart from -0.2. With 3 rows
		// the loop ends at -1.16, one step is added back to reach -0.84, and the content length
		// becomes 0.84 + 0.3 = 1.14.
		for (int i = 0; i < shipContoller.transportSlots.Count; i++)
		{
			if(shipContoller.transportSlots[i].GetSlotStatus() != transportSlot.slotStatus.inUse)
			{
				tk2dUILayout item = Object.Instantiate(prefabItem) as tk2dUILayout;
				item.transform.parent = manualScrollableArea.contentContainer.transform;
				item.transform.localPosition = new Vector3(0.45f, currentYPos, 0);
				DoSetActive(item.transform, true);

				
				CustomizeListObject(item.transform, i);
				currentYPos -= stepY;
				
				list_allPlanes.Add(item);
				Panel panel = new Panel(item, shipContoller.transportSlots[i].GetID());
				list_panels.Add(panel);
			}

		}
		currentYPos += stepY;
		manualScrollableArea.ContentLength = Mathf.Abs(currentYPos) + 0.3f;
		// This label shows the slot limit from user_transport, not the number of rows built.
		maxPlaces.GetComponent<tk2dTextMesh>().text = shipContoller.GetMaxTransportSlots().ToString();
	}

	/// <summary>
	/// The rows are destroyed and both list_panels and list_allPlanes are cleared.
	/// </summary>
	public void DeleteShownOrders()
	{
		foreach(Panel panel in list_panels)
		{
			Object.Destroy(panel.panel.gameObject);
		}
		list_panels.Clear();
		// list_allPlanes holds the same row objects as list_panels, so destroying them through
		// list_panels covers both lists.
		list_allPlanes.Clear();
	}

	public void AddNewSlot()
	{

	}

	void Start()
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		gMH = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();

		// The template is deactivated, and ShowOrders activates each clone with DoSetActive after
		// instantiating it.
		DoSetActive(prefabItem.transform, false);
	}

	void CustomizeButton(GameObject tmpObj, int slotID)
	{
		var shipContoller = dataObj.GetComponent<user_transport>();
		var buttons = tmpObj.GetComponent<buttons_selector>();
		var slot = shipContoller.GetSlotByID(slotID);
				// The button state is chosen in priority order: ready first, then a running timer,
				// then the slot type free, gold or premium, and a slot matching none of these gets
				// no button. Only the speed-up branch sets messageName, so the other branches send
				// whatever message the created button already carries.
				if(slot.IsReady())
				{
					var obj = buttons.CreateButton(buttons_selector.ButtonStates.ready).GetComponent<tk2dButtonParam>();
					obj.targetObject = transportObj;
					obj.param = slot.GetID();
				}
				else if(slot.GetTimer() != -1)
				{
					var obj = buttons.CreateButton(buttons_selector.ButtonStates.speedup);
					var but =obj.GetComponent<tk2dButtonParam>();
					but.targetObject = transportObj;
					but.param = slot.GetID();
					but.messageName = "SpeedUpTransportTime";
				}
				else if(slot.GetType() == transportSlot.slotTypes.free)
				{
					var obj = buttons.CreateButton(buttons_selector.ButtonStates.free).GetComponent<tk2dButtonParam>();
					obj.targetObject = transportObj;
					obj.param = slot.GetID();
				}
				else if(slot.GetType() == transportSlot.slotTypes.gold)
				{
					var obj = buttons.CreateButton(buttons_selector.ButtonStates.gold);
					var but =obj.GetComponent<tk2dButtonParam>();
					
					but.targetObject = transportObj;
					but.param = slot.GetID();

					var children = obj.GetComponentsInChildren<Transform>();
					foreach(var child in children)
					{
						// Gold and premium buttons show the slot's cost in their child named cost.
						if(child.name == "cost")
						{
							var count = child.gameObject.GetComponent<tk2dTextMesh>();
							count.text = slot.GetCost().ToString();
						}
					}
				}
				else if(slot.GetType() == transportSlot.slotTypes.premium)
				{
					var obj = buttons.CreateButton(buttons_selector.ButtonStates.premium);
					var but =obj.GetComponent<tk2dButtonParam>();
					
					but.targetObject = transportObj;
					but.param = slot.GetID();

					var children = obj.GetComponentsInChildren<Transform>();
					foreach(var child in children)
					{
						if(child.name == "cost")
						{
							var count = child.gameObject.GetComponent<tk2dTextMesh>();
							count.text = slot.GetCost().ToString();
						}
					}
				}
	}

	public void UpdateButtons(int a){
		Debug.Log("updating buttons");
		// a is treated as 1-based: a = 1 reads list_allPlanes[0] and cS.list_allBusses[0], so rows
		// and buses must be kept in the same order.
		a--;
		list_allPlanes[a].GetComponent<gui_busses_showUnlockedInfo>().ShowInfo();
		
		var children = list_allPlanes[a].GetComponentsInChildren<Transform>();
		foreach(var child in children)
		{
			// Only an unlocked bus turns its place child into a SwitchBusMain button sent to
			// _GUIControl with the bus ID; level and level_count are hidden either way.
			if(child.name == "place" && cS.list_allBusses[a].unlocked){
				var spr = child.GetComponent<tk2dSprite>();
				spr.SetSprite("place");
				var btn = child.GetComponent<tk2dButtonParam>();
				btn.targetObject = GameObject.Find("_GUIControl");
				btn.messageName = "SwitchBusMain";
				btn.param = cS.list_allBusses[a].id;
				btn.buttonPressedSprite = "place";
				btn.buttonUpSprite = "place";
				btn.buttonDownSprite = "place";
				var children2 = child.GetComponentsInChildren<Transform>();
				foreach(var child2 in children2){
					if(child2.name == "button"){
						var txt = child2.GetComponent<tk2dTextMesh>();
						txt.text = "place";
					}
					
					if(child2.name == "button2"){
						var txt = child2.GetComponent<tk2dTextMesh>();
						txt.text = "place";
					}
				}
			}
			if(child.name == "level")
				child.gameObject.SetActive(false);
			if(child.name == "level_count")
				child.gameObject.SetActive(false);
		}
	}
	public void StartTimer(int slotId)
	{
		// Turns on countdown polling, then rebuilds the button of the row with this slot ID so
		// that it matches the slot's new state, such as the speed-up button once a timer runs.
		updateTimers = true;
		foreach(var panel in list_panels)
		{
			if(panel.id == slotId)
			{
				var children = panel.panel.GetComponentsInChildren<Transform>();
				foreach(var child in children)
				{
					if(child.gameObject.name == "ButtonsSelector")
					{
						CustomizeButton(child.gameObject, slotId);
					}
					
				}
			}
		}
	}
	void Update()
	{
		var timerConroller = dataObj.GetComponent<user_timers>();
		if(updateTimers)
		{
			var shipContoller = dataObj.GetComponent<user_transport>();
			for (int i = 0; i < shipContoller.transportSlots.Count; i++)
			{
				
				// Only slots that have a timer and are neither ready nor in use get an update;
				// UpdateTimer finds the row by slot ID, so a slot without a row changes nothing.
				if(shipContoller.transportSlots[i].GetTimer() != -1 && !shipContoller.transportSlots[i].IsReady()
					&& shipContoller.transportSlots[i].GetSlotStatus() != transportSlot.slotStatus.inUse)
				{
					this.UpdateTimer(shipContoller.transportSlots[i].GetID(), 
						timerConroller.GetTimerSeconds(shipContoller.transportSlots[i].GetTimer()));
				}
			}
		}
		// The refresh countdown does not depend on updateTimers and is written only while its
		// timer exists.
		if(timerConroller.IsTimerExistByType(user_timers.timersTypes.refreshTransportOrders))
		{
			int timerId = timerConroller.GetIDbyType(user_timers.timersTypes.refreshTransportOrders);
			UpdateRefreshTimer(timerConroller.GetTimerSeconds(timerId));
		}

	}
	
	void UpdateTimer(int slotID, int seconds){
		var shipContoller = dataObj.GetComponent<user_transport>();
		var timerConroller = dataObj.GetComponent<user_timers>();
		
		foreach(var panel in list_panels)
		{
			if(panel.id == slotID)
			{
				var children = panel.panel.GetComponentsInChildren<Transform>();
				// Minutes are not wrapped at 60 and the h field is emptied, so the whole time
				// shows as minutes and seconds: 3725 seconds shows 62 and 5.
				int minutes = seconds/60;
				int sec = seconds-minutes*60;

				
				foreach(var child in children)
				{
					if(child.name == "h")
					{
						int hours = seconds/3600;
						var count = child.gameObject.GetComponent<tk2dTextMesh>();
						count.text = string.Empty;
					}
					if(child.name == "m")
					{
						var count = child.gameObject.GetComponent<tk2dTextMesh>();
						count.text = minutes.ToString();
					}
					if(child.name == "s")
					{
						var count = child.gameObject.GetComponent<tk2dTextMesh>();
						count.text = sec.ToString();
					}
				}
			}
		}
	}

	public void UpdateButtons()
	{
		var shipContoller = dataObj.GetComponent<user_transport>();
		// Re-runs CustomizeListObject for the rows of slots in the inTimer state, which rewrites
		// their texts, can set updateTimers and builds their button again.
		for(int i = 0; i < shipContoller.transportSlots.Count; i++)
		{
			// The row is found by slot ID, since rows skip in-use slots.
			if(shipContoller.transportSlots[i].GetSlotStatus() == transportSlot.slotStatus.inTimer)
			{
				foreach(var panel in list_panels)
				{
					if(panel.id == shipContoller.transportSlots[i].GetID())
						CustomizeListObject(panel.panel.transform, i);
				}
			}
		}
	}

	void UpdateRefreshTimer(int seconds)
	{
		// Uses the same split as UpdateTimer: h is emptied, minutes are the total seconds / 60 and
		// seconds are the remainder, written into the children of refreshTimer.
		int minutes = seconds/60;
		int sec = seconds-minutes*60;

		var children = refreshTimer.gameObject.GetComponentsInChildren<Transform>();
		foreach(var child in children)
				{
					if(child.name == "h")
					{
						int hours = seconds/3600;
						var count = child.gameObject.GetComponent<tk2dTextMesh>();
						count.text = string.Empty;
					}
					if(child.name == "m")
					{
						var count = child.gameObject.GetComponent<tk2dTextMesh>();
						count.text = minutes.ToString();
					}
					if(child.name == "s")
					{
						var count = child.gameObject.GetComponent<tk2dTextMesh>();
						count.text = sec.ToString();
					}
				}

	}
}
