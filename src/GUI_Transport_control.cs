/*
 * Drives the transport orders window, which is spawned in front of the camera from a prefab. While
 * it is open, GUI priority is raised and the camera is blocked. Its tk2d buttons are wired by
 * child name to methods here, and the list itself is handed to its scroll control.
 * transportOrdersRender is the shared state: StartTransportTimer and RecreateTransportOrders
 * dereference it, so they need the window open. Starting a slot's timer charges gold or premium by
 * slot type, or sends the user to a shop. Spawning a vehicle is refused while any vehicle is
 * active.
 */
using UnityEngine;

public class Gui_transport_control : MonoBehaviour 
{
	[SerializeField] GameObject dataObj;
	[SerializeField] GameObject tranportObj;
	[SerializeField] GameObject stationPopup;
	[SerializeField] GameObject transportOrdersView;
	/// <summary>
	/// The open window instance. After Destroy, Unity's overloaded == makes it compare equal to
	/// null, but only once the deferred destroy has run at the end of the frame.
	/// </summary>
	GameObject transportOrdersRender;
	/// <summary>
	/// Offset added to the camera position to place the spawned window.
	/// </summary>
	[SerializeField] Vector3 transportOrdersPos = new Vector3(0.0f,-0.75f,2.0f);

	public void ShowTransportOrders() 
	{
		gui_manager tmpCanvas = (gui_manager)GetComponent(typeof(gui_manager));
		// CloseTransportOrders undoes both the priority increase and the camera block, so every
		// open must be paired with one close.
		tmpCanvas.IncreasePriority();
		tmpCanvas.BlockCamera(true);
		transportOrdersRender = Instantiate(transportOrdersView, tmpCanvas.GetCameraPos() + transportOrdersPos,Quaternion.identity);
		
		// The list includes the root itself. Buttons are matched by exact child name, and
		// messageName strings must equal method names on this object, so renaming a method
		// silently breaks its button.
		Transform[] allChildren = transportOrdersRender.GetComponentsInChildren<Transform> ();
		foreach (Transform child in allChildren)
		{
			if(child.gameObject.name == "close")
			{
				tk2dButtonParam closeParam = (tk2dButtonParam)child.GetComponent(typeof(tk2dButtonParam));
				closeParam.targetObject = gameObject;
				closeParam.messageName = "CloseTransportOrders";
			}
			
			if(child.gameObject.name == "refresh")
			{
				tk2dButtonParam refreshParam = (tk2dButtonParam)child.GetComponent(typeof(tk2dButtonParam));
				refreshParam.targetObject = gameObject;
				refreshParam.messageName = "RefreshTransportOrders";
			}
			
			if(child.gameObject.name == "addPlaces")
			{
				tk2dButtonParam addPlacesParam = (tk2dButtonParam)child.GetComponent(typeof(tk2dButtonParam));
				addPlacesParam.targetObject = gameObject;
				addPlacesParam.messageName = "AddTransportSlot";
			}
		}
		gui_transportOrders_scroll_control instanceScript = (gui_transportOrders_scroll_control)transportOrdersRender.GetComponent(typeof(gui_transportOrders_scroll_control));
		// Passes the data object and this object so the list can read orders and send button calls
		// back here.
		instanceScript.ShowOrders(dataObj, gameObject);
	}

	public void CloseTransportOrders() 
	{
		gui_manager tmpCanvas = (gui_manager)GetComponent(typeof(gui_manager));
		tmpCanvas.DecreasePriority();
		tmpCanvas.BlockCamera(false);
		Destroy(transportOrdersRender);
	}
	
	public bool IsTransportOrdersOpened()
	{
		if(transportOrdersRender == null)
		{
			return false;
		}
		return true;
	}
	
	public void StartTransportTimer(int slotID) 
	{
		transportslots_control tmpVal = (transportslots_control) tranportObj.GetComponent (typeof(transportslots_control));
		
		// Only free, gold and premium types are handled; a slot of any other type does nothing.
		// Each paid branch checks the balance, deducts, and only then starts the timer in both the
		// slot controller and the visible list before marking the slot inTimer.
		if(tmpVal.GetSlotByID (slotID).GetType() == transportSlot.slotTypes.free)
		{
			tmpVal.StartTimer (slotID);
			gui_transportOrders_scroll_control instanceScript = (gui_transportOrders_scroll_control)transportOrdersRender.GetComponent(typeof(gui_transportOrders_scroll_control));
			instanceScript.StartTimer(slotID);
			tmpVal.GetSlotByID (slotID).SetSlotStatus (transportSlot.slotStatus.inTimer);
		} 
		else if(tmpVal.GetSlotByID (slotID).GetType() == transportSlot.slotTypes.gold)
		{
			user_resources dataVal = (user_resources) dataObj.GetComponent(typeof(user_resources));
			if(dataVal.CheckForCoins(tmpVal.GetSlotByID (slotID).GetCost())) 
			{
				// The cost is passed negated to subtract it; e.g. a cost of 50 adds -50 gold.
				transform.parent.GetComponentInChildren<resources_control>().AddResource(user_resources.resTypes.gold, -tmpVal.GetSlotByID (slotID).GetCost());
				tmpVal.StartTimer (slotID);
				gui_transportOrders_scroll_control instanceScript = (gui_transportOrders_scroll_control)transportOrdersRender.GetComponent(typeof(gui_transportOrders_scroll_control));
				instanceScript.StartTimer(slotID);
				tmpVal.GetSlotByID (slotID).SetSlotStatus (transportSlot.slotStatus.inTimer);
			}
			else
			{
				// The window is closed first so priority and camera are restored before the shop
				// opens.
				CloseTransportOrders();
				gui_realshop tmpRealShop = (gui_realshop) gameObject.GetComponent (typeof(gui_realshop));
				tmpRealShop.OpenGoldShop ();
			}
		}
		else if(tmpVal.GetSlotByID (slotID).GetType() == transportSlot.slotTypes.premium)
		{
			user_resources dataVal = (user_resources) dataObj.GetComponent(typeof(user_resources));
			if(dataVal.CheckForPremium(tmpVal.GetSlotByID (slotID).GetCost())) 
			{
				transform.parent.GetComponentInChildren<resources_control>().AddResource(user_resources.resTypes.premium, -tmpVal.GetSlotByID (slotID).GetCost());
				tmpVal.StartTimer (slotID);
				gui_transportOrders_scroll_control instanceScript = (gui_transportOrders_scroll_control)transportOrdersRender.GetComponent(typeof(gui_transportOrders_scroll_control));
				instanceScript.StartTimer(slotID);
				tmpVal.GetSlotByID (slotID).SetSlotStatus (transportSlot.slotStatus.inTimer);
			}
			else
			{
				CloseTransportOrders();
				gui_realshop tmpRealShop = (gui_realshop) gameObject.GetComponent (typeof(gui_realshop));
				tmpRealShop.OpenPremiumShop();
			}
		}
	}
	
	public void SpeedUpTransportTime()
	{
		Debug.Log ("Code for speedup");
	}
	
	public void SpawnVehicle(int transportSlotID)
	{
		user_transport userTransport = (user_transport) dataObj.GetComponent (typeof(user_transport));
		
		bool isAlreadyExist = false;
		// A vehicle in moving, goingToStart or waiting state counts as active; states outside
		// these three do not block spawning.
		foreach (vehicleClass tmpClass in userTransport.transportStack)
		{
			if(tmpClass.GetVehicleState() == vehicleClass.vehicleStates.moving 
			   || tmpClass.GetVehicleState() == vehicleClass.vehicleStates.goingToStart 
			   || tmpClass.GetVehicleState() == vehicleClass.vehicleStates.waiting) {
				isAlreadyExist = true;
			}
		}
		if(isAlreadyExist == false)
		{
			CloseTransportOrders();
			transport_control tmpVal = (transport_control) tranportObj.GetComponent (typeof(transport_control));
			// This slot comes from user_transport, not from the transportslots_control used in
			// StartTransportTimer.
			transportSlot tmpSlot = userTransport.GetSlotByID(transportSlotID);
			tmpVal.AddViehecleToStack(tmpSlot.GetTransportType(),tmpSlot.GetDefaultPeople());
			tmpSlot.SetSlotStatus(transportSlot.slotStatus.inUse);
		}
		else
		{
			Debug.Log ("You have an active transport");
		}
	}
	
	public void UpdateTransportOrders()
	{
		// Guards the rebuild, because RecreateTransportOrders assumes the window exists.
		if (transportOrdersRender != null)
		{
			RecreateTransportOrders();
		}
	}
	
	public void RecreateTransportOrders()
	{
		gui_transportOrders_scroll_control instanceScript = (gui_transportOrders_scroll_control)transportOrdersRender.GetComponent(typeof(gui_transportOrders_scroll_control));
		// The shown entries are deleted before showing again so the list is not duplicated.
		instanceScript.DeleteShownOrders ();
		instanceScript.ShowOrders(dataObj, gameObject);
	}
	
	public void RefreshTransportOrders()
	{
		Debug.Log ("Code for gui refresh");
		transportslots_control transportSlots = (transportslots_control) tranportObj.GetComponent (typeof(transportslots_control));
		transportSlots.RefreshOrders ();
	}
	
	public void AddTransportSlot()
	{
		Debug.Log("Add Transport Slot");
		transportslots_control transportSlots = (transportslots_control) tranportObj.GetComponent (typeof(transportslots_control));
		transportSlots.AddNewSlot ();
		// Rebuilds so the new slot appears; this relies on the window being open, which holds when
		// called from its addPlaces button.
		RecreateTransportOrders();
	}
}
