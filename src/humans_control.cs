/*
 * Spawns and tracks one render object per human, pairing each human ID with its GameObject in
 * humansRenders. New humans appear at a random berth point from service_control and get a random
 * look whose key is stored on the human. When a human is added to a berth with a loading ship, the
 * ship moves to acceptTripWaiting once its reserved passenger count is reached; otherwise the
 * berth popup is rebuilt. Lookups choose a human on a berth by trip place, falling back to the
 * first unassigned one, and then move or destroy its render.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a human ID with its spawned render object; humansRenders holds these pairs for lookups by
/// ID.
/// </summary>
public class humanInfo{
	public int id;
	public GameObject render;

	public humanInfo(int id,GameObject render){
		this.id=id;
		this.render=render;
	}
}

public class humans_control : MonoBehaviour {
	[SerializeField] private GameObject dataObj;
	[SerializeField] private GameObject testHuman;
	[SerializeField] private GameObject bubble;
	private List<humanInfo> humansRenders=new List<humanInfo>();

	public void InitHumans(){
		user_humans uH=dataObj.GetComponent<user_humans>();
		foreach (humanClass human in uH.users_humans){
			CreateHuman(human);
		}
	}
	
	public void CreateHuman(humanClass human){
		service_control sC=transform.parent.GetComponentInChildren<service_control>();
		// The spawn point comes from service_control, found among the children of this object's
		// parent.
		GameObject newHuman=Instantiate(testHuman,Vector3.zero+sC.GetRandomPointOnBerth(),Quaternion.identity) as GameObject;
		// The visual key returned by human_visual_generate is stored on the human.
		human.SetVisualKey(GetComponent<human_visual_generate>().SetHumanVisual(human.GetHumanType(),newHuman));
		humansRenders.Add(new humanInfo(human.GetID(),newHuman));
	}
	
	public bool isHumanFull(int shipID){
		user_humans uH=dataObj.GetComponent<user_humans>();
		user_ships uS=dataObj.GetComponent<user_ships>();
		user_trips uT=dataObj.GetComponent<user_trips>();
		
		// Full when the humans on the ship's berth at the trip's place reach the first reserved
		// slot count: with a count of 4, four or more humans make it true.
		if (uH.GetHumansCountByPlaces(uS.GetShipByID(shipID).berthID,uT.GetTripByShipID(shipID).GetTripPlace())>=uS.GetShipByID(shipID).slotsReserved[0].count){
			return true;
		}
		return false;
	}
	
	public void AddHumanToBerth(int currentBerth){
		
		// Each call adds exactly one human with an unassigned place.
		AddRandomHuman(currentBerth,global_tripClass.tripPlace.unassigned);
		user_ships uS=dataObj.GetComponent<user_ships>();
		// The full check and popup refresh run only when a ship in the loading state is at this
		// berth.
		if (uS.isShipExist(currentBerth,shipClass.shipStates.loading)){
			if (isHumanFull(uS.GetActiveShipByBerth(currentBerth))){
				int actShipID=uS.GetActiveShipByBerth(currentBerth);
				ship_status_control ssC=transform.parent.GetComponentInChildren<ship_status_control>() as ship_status_control;
				ssC.ChangeState(shipClass.shipStates.acceptTripWaiting,actShipID);

			}else{
				gui_popupControl popup=transform.parent.GetComponentInChildren<gui_popupControl>() as gui_popupControl;
				popup.RecreatePopup(currentBerth);
			}
		}


		user_trips uT=dataObj.GetComponent<user_trips>();
	}
	
	public void AddRandomHuman(int currentBerth,global_tripClass.tripPlace tmpPlace){
		user_humans uH=dataObj.GetComponent<user_humans>();
		// The ID comes from uH.GetFreeID, and the human is added to the data list before its
		// render is created.
		humanClass newHuman=new humanClass(uH.GetFreeID(),currentBerth,tmpPlace);
		uH.users_humans.Add(newHuman);
		CreateHuman(newHuman);
	}
	
	/// <summary>
	/// Picks the first human on the berth with the given place, else the first unassigned one; if
	/// neither exists it only logs an error.
	/// </summary>
	public void RemoveHumanByPlace(int berthID, global_tripClass.tripPlace tmpPlace){
		user_humans uH=dataObj.GetComponent<user_humans>();
		int choosen=-1;
		List<humanClass> tmpHumans=uH.GetHumansByBerth(berthID);
		for (int i=0;i<tmpHumans.Count;i++){
			if (tmpHumans[i].GetPlace()==tmpPlace){
				choosen=i;
				break;
			}
		}
		if (choosen==-1){
			for (int i=0;i<tmpHumans.Count;i++){
				if (tmpHumans[i].GetPlace()==global_tripClass.tripPlace.unassigned){
					choosen=i;
					break;
				}
			}
		}
		if (choosen==-1){
			Debug.LogError("No ppl with "+tmpPlace+" on berth "+berthID);
		}else{
			uH.DestroyHumanByID(tmpHumans[choosen].GetID());
		}
	}

	public void RemoveHumanViewByID(int humanID){
		Destroy(GetHumanRenderByID(humanID));
	}

	/// <summary>
	/// Moves the render to the target and reparents it, so it then follows that transform.
	/// </summary>
	public void ReplaceHumanViewByID(int humanID,Transform newPosition){
		GameObject nHmn=GetHumanRenderByID(humanID);
		nHmn.transform.position=newPosition.position;
		nHmn.transform.parent=newPosition;
	}

	/// <summary>
	/// Destroys every matching render object but removes only the last matching list entry.
	/// </summary>
	private void DestroyHumanView(int humanID){
		int deleteIDinList=-1;
		for (int i=0;i<humansRenders.Count;i++){
			if (humansRenders[i].id==humanID){
				deleteIDinList=i;
				Destroy(humansRenders[i].render);
			}
		}
		if (deleteIDinList==-1){
			Debug.LogError("No human with that id");
		}else{
			humansRenders.RemoveAt(deleteIDinList);
		}
	}
	
	public void ReplaceHumanView(int berthID,global_tripClass.tripPlace tmpPlace,Transform targetPlace,int shipID){
		Debug.Log("Replace "+targetPlace.name);
		GameObject renderObj=GetHumanRender(berthID,tmpPlace);
		// Position is set before reparenting, so the render lands on the target's world position.
		renderObj.transform.position=targetPlace.position;
		renderObj.transform.parent=targetPlace;
	}
	
	/// <summary>
	/// Uses the same place-then-unassigned choice as RemoveHumanByPlace and returns null after
	/// logging when neither matches.
	/// </summary>
	public GameObject GetHumanRender(int berthID, global_tripClass.tripPlace tmpPlace){
		user_humans uH=dataObj.GetComponent<user_humans>();
		
		int choosen=-1;
		List<humanClass> tmpHumans=uH.GetHumansByBerth(berthID);
		for (int i=0;i<tmpHumans.Count;i++){
			if (tmpHumans[i].GetPlace()==tmpPlace){
				choosen=i;
				break;
			}
		}
		if (choosen==-1){
			for (int i=0;i<tmpHumans.Count;i++){
				if (tmpHumans[i].GetPlace()==global_tripClass.tripPlace.unassigned){
					choosen=i;
					break;
				}
			}
		}
		if (choosen==-1){
			Debug.LogError("No ppl with "+tmpPlace+" on berth "+berthID);
			return null;
		}else{
			return GetHumanRenderByID(tmpHumans[choosen].GetID());
		}
	}
	
	/// <summary>
	/// Linear search that returns the first render with this ID, or null after logging.
	/// </summary>
	private GameObject GetHumanRenderByID(int humanID){
		for (int i=0;i<humansRenders.Count;i++){
			if (humansRenders[i].id==humanID){
				return humansRenders[i].render;
			}
		}
		Debug.Log("No render with that id");
		return null;
	}
}
