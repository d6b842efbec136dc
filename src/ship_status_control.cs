/*
 * Drives a ship through its states: each ChangeState call writes the new state into the ship's
 * user_ships data and updates views, trips and the berth popup to match. Loading checks that the
 * trip kind fits the ship's workplace and jumps straight to acceptTripWaiting when the ship is
 * already full. initTrip seats stored humans in the ship view before starting the trip.
 * finishingReward closes the trip and returns the ship to inBerth.
 */
using UnityEngine;
using System.Collections.Generic;

public class ship_status_control : MonoBehaviour {
	[SerializeField] private GameObject dataObj;

	/// <summary>
	/// Ship views come from sibling components. Popups, humans and trips come from components under
	/// the parent.
	/// </summary>
	public void ChangeState(shipClass.shipStates state, int shipID){
		Debug.Log("Changing Ship" + shipID + " state " + state);
		user_ships tmp_data = dataObj.GetComponent<user_ships>();

		switch (state) {
			case shipClass.shipStates.inBerth:
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.inBerth;
				GetComponent<ships_view_control>().CreateShip(shipID);
				// The popup is rebuilt after the state is written so it shows the new state; most
				// cases end with this step.
				transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
				break;
			case shipClass.shipStates.loading:
				user_trips tmp_trip_data = dataObj.GetComponent<user_trips>();
				// A trip that is neither cargo nor people falls through both branches and changes
				// nothing.
				if (tmp_trip_data.GetTripByShipID(shipID).GetTripType() == global_tripClass.tripTypes.cargo){
					if (tmp_data.GetShipByID(shipID).GetShipWorkplace() == shipClass.shipWorkplaces.cargo){				
						if (tmp_data.GetShipByID(shipID).IsCargoFulled()){
							// A full ship skips loading and recurses into the acceptTripWaiting
							// case, which sets that state and rebuilds the popup.
							ChangeState(shipClass.shipStates.acceptTripWaiting, shipID);
						} else {
							tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.loading;
							transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
						}
					} else {
						// A mismatch only logs, and the ship's state stays as it was.
						Debug.LogError("Trying to load cargo on Non-cargo ship");
					}
				} else if (tmp_trip_data.GetTripByShipID(shipID).GetTripType() == global_tripClass.tripTypes.people){
					if (tmp_data.GetShipByID(shipID).GetShipWorkplace() == shipClass.shipWorkplaces.people){
						humans_control tmp_humans = transform.parent.GetComponentInChildren<humans_control>();
						if (tmp_humans.isHumanFull(shipID)){
							ChangeState(shipClass.shipStates.acceptTripWaiting, shipID);
						} else {
							tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.loading;
							transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
						}
					} else {
						Debug.LogError("Trying to load people on Non-people ship");
					}
				}

				break;
			case shipClass.shipStates.acceptTripWaiting:
				if (tmp_data.GetShipByID(shipID).GetShipWorkplace() == shipClass.shipWorkplaces.cargo){
					GetComponent<ships_view_control>().ShowCargoOnShip(shipID);
				}
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.acceptTripWaiting;
				transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
				break;
			case shipClass.shipStates.initTrip:
				if (tmp_data.GetShipByID(shipID).GetShipWorkplace() == shipClass.shipWorkplaces.people){
					int shipCaps = tmp_data.GetShipByID(shipID).slotsReserved[0].count;
					List<Transform> peopleInShip = GetComponent<ships_view_control>().GetPeopleInShip(shipID);
					Debug.Log("=== " + peopleInShip.Count);
					// Each of the people the trip needs takes a seat: a stored human of the trip's
					// place (or an unassigned one) is moved there and removed from data.
					for (int i = 0; i < shipCaps; i++){
						// Seats beyond the people in the ship view are skipped; with 5 seats and 3
						// views, only indices 0 to 2 run.
						if (peopleInShip.Count > i){
							Debug.Log("Replacing human");
							user_humans tmp_user_humans = dataObj.GetComponent<user_humans>();
							humanClass tmpHuman = tmp_user_humans.GetHuman(tmp_data.GetBerthID(shipID), dataObj.GetComponent<user_trips>().GetTripByShipID(shipID).GetTripPlace());
							transform.parent.GetComponentInChildren<humans_control>().ReplaceHumanViewByID(tmpHuman.GetID(), peopleInShip[i]);
							// The human is removed from data after its view is swapped in, so the
							// next GetHuman call returns a different one.
							tmp_user_humans.DestroyHumanByID(tmpHuman.GetID());
						}
					}
				}
				transform.parent.GetComponentInChildren<TripsControl>().InitTrip(shipID);
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.preparingTrip;
				break;
			case shipClass.shipStates.movingForward:
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.movingForward;
				break;
			case shipClass.shipStates.inTrip:
				GetComponent<ships_view_control>().DestroyShipView(shipID);
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.inTrip;
				break;
			case shipClass.shipStates.returningWaiting:
				transform.parent.GetComponentInChildren<TripsControl>().StopTrip(shipID);
				// The view is rebuilt after the state is set, so the new view is created for
				// returningWaiting.
				GetComponent<ships_view_control>().DestroyShipView(shipID);
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.returningWaiting;
				GetComponent<ships_view_control>().CreateShip(shipID);
				transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
				break;
			case shipClass.shipStates.inReward:
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.inReward;
				GetComponent<ships_view_control>().DestroyShipView(shipID);
				GetComponent<ships_view_control>().CreateShip(shipID);
				transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
				break;
			case shipClass.shipStates.finishingReward:
				// Slots are cleared and the trip ID is read before FinishTrip. The ship then goes
				// back to inBerth with its award hidden.
				tmp_data.GetShipByID(shipID).ClearSlotsOnShip();
				tmp_data.GetShipByID(shipID).ClearReservedSlots();
				user_trips curTrip = dataObj.GetComponent<user_trips>();
				int tripID = curTrip.GetTripIDByShip(shipID);
				transform.parent.GetComponentInChildren<TripsControl>().FinishTrip(shipID);
				transform.parent.GetComponentInChildren<TripsControl>().CheckForLevelUp(tripID);
				GetComponent<ships_view_control>().GetViewByShipID(shipID).GetComponent<ship_control>().HideAward();
				tmp_data.GetShipByID(shipID).currentState = shipClass.shipStates.inBerth;
				transform.parent.GetComponentInChildren<gui_popupControl>().RecreatePopup(tmp_data.GetBerthID(shipID));
				break;
		}
	}
}
