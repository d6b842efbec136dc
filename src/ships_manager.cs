/*
 * Records a ship's berth in its data, then passes the ship to ship_status_control as inBerth,
 * which builds its view and popup.
 */
using UnityEngine;

public class ships_manager : MonoBehaviour {
	[SerializeField] private GameObject dataObj;

	public void SetShipInBerth(int shipID, int berthID){
		Debug.Log("Code for ship place");
		dataObj.GetComponent<user_ships>().GetShipByID(shipID).berthID = berthID;
		this.gameObject.GetComponent<ship_status_control>().ChangeState(shipClass.shipStates.inBerth, shipID);
	}
}
