/*
 * Drives the cargo storage panel in two modes: a plain view of the player's cargo storage, and a
 * ship-loading view where stored cargo is reserved for a ship's trip. Both open methods raise
 * gui_manager priority, block the camera, spawn a prefab four units left of the camera, point
 * named child buttons back at this object by message name, and hand a slot list to
 * gui_storage_scroll_control. In ship mode, PreLoadCargo and BuyElement fill reservedCargo up to
 * the ship's capacity. CargoComplecting then passes that list to TripsControl, removes the items
 * from storage and closes. CloseStorage reverses the priority and camera lock taken by either open
 * method.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class gui_storage_control : MonoBehaviour {

	/// <summary>
	/// Prefab for the plain storage view; storageFromShipObj below is the prefab for the
	/// ship-loading view.
	/// </summary>
	[SerializeField] private GameObject storageObj;
	[SerializeField] private GameObject storageFromShipObj;
	private GameObject storageRender;
	private GameObject freeSpace;
	/// <summary>
	/// Replaced at runtime by the child named "loadButton" of whichever panel was opened last.
	/// </summary>
	[SerializeField] private GameObject loadButton;

	/// <summary>
	/// tmpCapacity, tmpShipID and tmpTripID are set by OpenShipStorage and read later by
	/// PreLoadCargo and CargoComplecting, so those need a ship panel opened first.
	/// </summary>
	private int tmpCapacity;
	private int tmpShipID;
	private int tmpTripID;
	
	/// <summary>
	/// One entry is added per reserved unit, so Count is the number of units loaded and is compared
	/// against tmpCapacity.
	/// </summary>
	private List<elementClass.elementTypes> reservedCargo=new List<elementClass.elementTypes>();

	public void OpenStorage(){
		gui_manager comp=gameObject.GetComponent<gui_manager>();
		comp.IncreasePriority();
		comp.BlockCamera(true);
		storageRender=Instantiate(storageObj,comp.GetCameraPos()+new Vector3(-4f,0,0),Quaternion.identity) as GameObject;
		storageRender.transform.parent=gameObject.transform;
		// The list includes the root transform as well as every descendant, and children are
		// recognised only by exact name.
		Component[] comps=storageRender.GetComponentsInChildren<Transform>();
		user_storage uS=comp.dataObj.GetComponent<user_storage>();
		foreach (Transform child in comps){
			if (child.gameObject.name=="close"){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				param.messageName="CloseStorage";
			}
			if (child.gameObject.name=="upgradeButton"){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				param.messageName="UpgradeStorage";
			}
			if (child.gameObject.name=="count"){
				uS.GetStorageByType(storageClass.storageTypes.cargo).GetFreeSpace();
				tk2dTextMesh text=child.GetComponent<tk2dTextMesh>();
				// Shows the stored cargo count, and the "totalspace" text below shows the storage
				// capacity.
				text.text=(uS.GetStorageByType(storageClass.storageTypes.cargo).GetCargoCount()).ToString();
			}
			if (child.gameObject.name=="totalspace"){
				uS.GetStorageByType(storageClass.storageTypes.cargo).GetFreeSpace();
				tk2dTextMesh text=child.GetComponent<tk2dTextMesh>();
				text.text=(uS.GetStorageByType(storageClass.storageTypes.cargo).GetCapacity()).ToString();
			}
			if (child.gameObject.name=="loadButton"){
				loadButton=child.gameObject;
			}
		}
		storageRender.GetComponent<gui_storage_scroll_control>().SetGuiObj(gameObject);
		storageRender.GetComponent<gui_storage_scroll_control>().ShowCargo(uS.GetStorageByType(storageClass.storageTypes.cargo).cargo);

	}

	public void OpenShipStorage(int shipID, int tripID){
		gui_manager comp=gameObject.GetComponent<gui_manager>();
		comp.IncreasePriority();
		comp.BlockCamera(true);
		tmpShipID=shipID;
		tmpTripID=tripID;
		// Drops any reservation left from an earlier session before the counter text is built from
		// its Count.
		reservedCargo.Clear();
		storageRender=Instantiate(storageFromShipObj,comp.GetCameraPos()+new Vector3(-4f,0,0),Quaternion.identity) as GameObject;
		Component[] comps=storageRender.GetComponentsInChildren<Transform>();
		user_storage uS=comp.dataObj.GetComponent<user_storage>();
		user_ships user_s=comp.dataObj.GetComponent<user_ships>();
		
		foreach (Transform child in comps){
			if (child.gameObject.name=="close"){
				tk2dButtonParam param=child.gameObject.GetComponent<tk2dButtonParam>();
				param.targetObject=gameObject;
				// Closing this panel goes through CancelTrip, so the reservation is discarded
				// along with the panel.
				param.messageName="CancelTrip";
			}
			if (child.gameObject.name=="capacity"){
				uS.GetStorageByType(storageClass.storageTypes.cargo).GetFreeSpace();
				tk2dTextMesh text=child.GetComponent<tk2dTextMesh>();
				text.text=(user_s.GetShipByID(shipID).GetShipCapacity()).ToString();
				// Cached as the upper bound that PreLoadCargo checks before each reservation.
				tmpCapacity=user_s.GetShipByID(shipID).GetShipCapacity();
			}
			if (child.gameObject.name=="shipIcon"){
				tk2dSprite sprite=child.GetComponent<tk2dSprite>();
				sprite.SetSprite(user_s.GetShipByID(shipID).GetIcon());
			}
			if (child.gameObject.name=="now"){
				tk2dTextMesh text=child.GetComponent<tk2dTextMesh>();
				text.text=(reservedCargo.Count).ToString();
				// Kept so UpdateCounter can rewrite this text with reservedCargo.Count as units
				// are reserved.
				freeSpace=child.gameObject;
			}
			if (child.gameObject.name=="loadButton"){
				loadButton=child.gameObject;
			}
		}


		// Builds one display slot per line of the trip's order, in order-line order, using the
		// first cargo slot of the same type.
		user_trips utrip=comp.dataObj.GetComponent<user_trips>();
		List<elementSlot> tmpList=new List<elementSlot>();
		for (int i=0;i<utrip.GetTripByID(tripID).order.Count;i++){
			bool isWrited=false;
			foreach(elementSlot slot in uS.GetStorageByType(storageClass.storageTypes.cargo).cargo){
				if (slot.type == utrip.GetTripByID(tripID).order[i].type){
					int cargoCount=0;
					// The slot shows the smaller of stock and order: with 3 in stock and 5 ordered
					// it shows 3, with 8 in stock and 5 ordered it shows 5.
					if (slot.count<utrip.GetTripByID(tripID).order[i].count){
						cargoCount=slot.count;
					}else{
						cargoCount=utrip.GetTripByID(tripID).order[i].count;
					}
					elementSlot tslot=new elementSlot(slot.type,cargoCount);
					tmpList.Add(tslot);
					isWrited=true;
					break;
				}
			}
			// A count of -1 marks an ordered type that has no slot in storage.
			if (isWrited==false){
				elementSlot tslot=new elementSlot(utrip.GetTripByID(tripID).order[i].type,-1);
				tmpList.Add(tslot);
			}
		}

		// Flags the scroll control as showing a ship load before the list is passed in.
		storageRender.GetComponent<gui_storage_scroll_control>().isFromShip=true;
		storageRender.GetComponent<gui_storage_scroll_control>().SetGuiObj(gameObject);
		storageRender.GetComponent<gui_storage_scroll_control>().ShowCargo(tmpList);
	}

	public void CloseStorage(){
		gui_manager comp=gameObject.GetComponent<gui_manager>();
		comp.DecreasePriority();
		comp.BlockCamera(false);
		
		Destroy(storageRender);
	}

	public void UpgradeStorage(){
		Debug.Log("Code for upgrade");
	}

	/// <summary>
	/// Uses freeSpace, which only OpenShipStorage assigns.
	/// </summary>
	public void UpdateCounter(){
		tk2dTextMesh text=freeSpace.GetComponent<tk2dTextMesh>();
		text.text=(reservedCargo.Count).ToString();
	}

	public void PreLoadCargo(int cargoID){
		Debug.Log("Reserve Cargo "+cargoID);
		gui_manager comp=gameObject.GetComponent<gui_manager>();
		user_resources uR=comp.dataObj.GetComponent<user_resources>();

		// With tmpCapacity 4 and three units reserved, the fourth is added; a fifth call only logs
		// an error.
		if (reservedCargo.Count<tmpCapacity){
			reservedCargo.Add(uR.GetElementByID(cargoID).type);
			UpdateCounter();

			ActivateLoadButton();
		}else{
			Debug.LogError("Max capacity reached");
		}
		// Reaching capacity exactly disables the cargo and buy buttons, so no further reservations
		// can be made from the panel.
		if (reservedCargo.Count==tmpCapacity){
			Debug.Log("Ship is full");
			DeactivateButtons();
		}
	}
	public bool BuyElement(int elementID,GameObject buttonObj){
		Debug.Log("Buying local "+elementID+" from "+buttonObj.name);
		// The buyElement component is found among the children of this object's parent; the unit
		// is reserved only when the purchase reports success, and that result is returned.
		buyElement be=transform.parent.gameObject.GetComponentInChildren<buyElement>() as buyElement;
		if (be.BuyElementByID(elementID)){
			PreLoadCargo(elementID);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Enables the load button, points it at this object and restores full opacity.
	/// </summary>
	public void ActivateLoadButton(){
		loadButton.GetComponent<tk2dButtonParam>().enabled=true;
		loadButton.GetComponent<tk2dButtonParam>().targetObject=gameObject;
		loadButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);

	}
	
	public void CargoComplecting(){
		ship_status_control ssC=transform.parent.gameObject.GetComponentInChildren<ship_status_control>() as ship_status_control;
		
		TripsControl tC=transform.parent.gameObject.GetComponentInChildren<TripsControl>() as TripsControl;
		// The trip is recorded with reservedCargo while the list still holds the reserved types.
		tC.AddCargoTrip(tmpShipID,tmpTripID,reservedCargo);
		
		ssC.ChangeState(shipClass.shipStates.acceptTripWaiting,tmpShipID);
		
		// Each entry removes one unit of its type from cargo storage; this loop must run before
		// CancelTrip, which clears reservedCargo.
		foreach (elementClass.elementTypes type in reservedCargo){
			Debug.Log("Removing "+type);
			RemoveCargo(type);
		}
		CancelTrip();
	}

	/// <summary>
	/// Closes the panel first, then discards the reservation.
	/// </summary>
	public void CancelTrip(){
		CloseStorage();
		reservedCargo.Clear();
	}


	public void RemoveCargo(elementClass.elementTypes type){
		gui_manager comp=gameObject.GetComponent<gui_manager>();
		user_storage uS=comp.dataObj.GetComponent<user_storage>();
		uS.GetStorageByType(storageClass.storageTypes.cargo).RemoveCargo(type);
	}
	/// <summary>
	/// Disables the cargo-button control on the three named module children and the three named
	/// buy-module children of the open panel.
	/// </summary>
	public void DeactivateButtons(){

		Component[] comps=storageRender.GetComponentsInChildren<Transform>();
		foreach (Transform child in comps) {
			if (child.gameObject.name == "moudle01" ||
			    child.gameObject.name == "moudle02" ||
			    child.gameObject.name == "moudle03") {
				child.gameObject.GetComponent<gui_cargobutton_control> ().DeactivateButton ();
			} else if (child.gameObject.name == "buyMoudle01" ||
			           child.gameObject.name == "buyMoudle02" ||
			           child.gameObject.name == "buyMoudle03") {
				child.gameObject.GetComponent<gui_cargobutton_control> ().DeactivateButton ();
			}
		}
	}
}
