/*
 * Drives a ship trip's life cycle against trip, ship, timer and resource data held as components
 * on dataObj. AddTrip records a preparing trip and reserves ship cargo, InitTrip starts its timer,
 * StopTrip ends it and drops the timer, and FinishTrip pays its rewards and deletes the record.
 * Cargo trips must go through AddCargoTrip, which stores the cargo list that AddTrip then reads.
 * CheckForLevelUp upgrades a trip definition once none of its trips remain active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TripsControl : MonoBehaviour {
	
    [SerializeField] GameObject dataObj;
	[SerializeField] GameObject timeObj;
	/// <summary>
	/// Set by AddCargoTrip and kept afterwards; read only on the cargo branch of AddTrip.
	/// </summary>
	List<elementClass.elementTypes> cargo;

	//STARTING a trip
	public void InitTrip(int shipID){
		
		user_trips tripsStorage = dataObj.GetComponent<user_trips>();
		tripInfo t = tripsStorage.GetTripInfoByShipID(shipID);

		control_time time = timeObj.GetComponent<control_time>();
		int timerID = time.CreateGlobalTimer(user_timers.timersTypes.tripTimer,10, shipID);
		// The timer is tied to shipID, which is also how StopTrip finds it later.
		t.timerID = timerID;
		t.state = tripInfo.tripStates.started;
		Debug.Log("Starting timer "+ tripsStorage.list_userTrips[0].state);
		
	}

	public void AddTrip(int shipID, int tripID){
		user_trips tripsStorage = dataObj.GetComponent<user_trips>();

		tripInfo t = new tripInfo ();
		t.shipID = shipID;
		t.tripID = tripID;
		// -1 marks no timer until InitTrip assigns one.
		t.timerID = -1;
		t.state = tripInfo.tripStates.preparing;
		t.SetPlace(tripsStorage.GetTripByID(tripID).GetTripPlace());
		t.AddGoldAward(tripsStorage.GetTripByID(tripID).GetGoldReward());
		t.AddXPAward(tripsStorage.GetTripByID(tripID).GetXpReward()) ;
		tripsStorage.list_userTrips.Add(t);

//consume elements
		//remove resources from tripstorage
		user_ships shipsStorage = dataObj.GetComponent<user_ships>();
		if(tripsStorage.GetTripByID(tripID).GetTripType() == global_tripClass.tripTypes.people){
			// Runs once per capacity slot, moving one casualPeople entry from the order into
			// reserved cargo while the order is non-empty; e.g. capacity 4 with 3 ordered gives 3
			// moves.
			for(int i = 0; i<dataObj.GetComponent<user_ships>().GetShipByID(shipID).GetShipCapacity();i++){
				if(tripsStorage.GetTripByID(tripID).order.Count>0){
					//remove element from order list
					tripsStorage.GetTripByID(tripID).RemoveElementFromOrder(elementClass.elementTypes.casualPeople);
					//make ship capacity full
					shipsStorage.GetShipByID(shipID).ReserveCargo(elementClass.elementTypes.casualPeople);
					}
			
				}

		}else if(tripsStorage.GetTripByID(tripID).GetTripType() == global_tripClass.tripTypes.cargo){
			Debug.Log("Length is "+ cargo.Count);
			// Each listed type, duplicates included, adds its XP and gold cost to the base rewards
			// and moves from the order into reserved cargo.
			foreach(var i in cargo){
				elementClass e =dataObj.GetComponent<user_resources>().GetElementByType(i);
				t.AddXPAward(e.GetXpCost());
				t.AddGoldAward(e.GetGoldCost());
				
				tripsStorage.GetTripByID(tripID).RemoveElementFromOrder(i);//i =type
				//make ship capacity full
				shipsStorage.GetShipByID(shipID).ReserveCargo(i);
			}
		}else{
			Debug.LogError("Unheandled trip type");
		}
	}
	public void AddCargoTrip(int shipID, int tripID, List<elementClass.elementTypes> tmpCargo){
		cargo = tmpCargo;
		AddTrip(shipID, tripID);
	}


	public void FinishTrip(int shipID){
//finish trip: reward, remove trip from storage

		user_trips tripsStorage = dataObj.GetComponent<user_trips>();
		// resources_control is found among the parent's children, not on dataObj.
		resources_control resCtrl = transform.parent.GetComponentInChildren<resources_control>();

		//add resources
		resCtrl.AddResource(user_resources.resTypes.exp, tripsStorage.GetTripInfoByShipID(shipID).GetXPReward());//using XPreward here
		resCtrl.AddResource(user_resources.resTypes.gold, tripsStorage.GetTripInfoByShipID(shipID).GetGoldReward());


		// Rewards are read before this, since the record is unreachable after removal.
		tripsStorage.list_userTrips.Remove(tripsStorage.GetTripInfoByShipID(shipID));
		


	}
	
	public void StopTrip(int shipID){
//notify time module
		user_trips tripsStorage = dataObj.GetComponent <user_trips>();
		tripsStorage.GetTripInfoByShipID(shipID).state = tripInfo.tripStates.ended;

		user_timers timers = dataObj.GetComponent<user_timers>();
		control_time time = transform.parent.GetComponentInChildren<control_time>();
		time.RemoveTimer(timers.GetTypedTimerByShipID(user_timers.timersTypes.tripTimer, shipID) );

	}
	
	public void CheckForLevelUp(int tripID){//check if number of trips that left to next lvlUp =0
		user_trips tripsStorage = dataObj.GetComponent<user_trips>();
//count how many trips of tripID has left
		//if all of them are done: lvlup trip


		Debug.Log("Cheking for levelup "+tripsStorage.GetTripByID(tripID).GetStatus() + " "+tripsStorage.GetActiveTripsCount(tripID));
		// Levels up only when the definition is waiting and it has no active trips.
		if(tripsStorage.GetTripByID(tripID).GetStatus() == global_tripClass.tripStatuses.waiting &&
		  tripsStorage.GetActiveTripsCount(tripID) == 0){
			TripLevelUp(tripID);
						
		}//if not: do nothing
		
	}
	
	public void TripLevelUp(int tripID){


//AddReputation
		Debug.Log("Trip level up");
		user_trips tripsStorage = dataObj.GetComponent<user_trips>();
		// Reputation is read before LevelUp, so the award uses the pre-level value.
		transform.parent.GetComponentInChildren<resources_control>().AddResource(user_resources.resTypes.reputation, tripsStorage.GetTripByID(tripID).GetReputation());
		global_tripClass t =tripsStorage.GetTripByID(tripID);
		t.LevelUp();

		//generate order
		t.GenerateOrder();
		//change status
		t.SetStatus(global_tripClass.tripStatuses.hasOrder);
		transform.parent.GetComponentInChildren<gui_info_messages>().ShowMessage(gui_info_messages.messageTypes.tripUpgraded, tripID);

	}
}
