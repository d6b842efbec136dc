/*
 * Counts progress toward a trip upgrade. Slot 0 collects ppl until it reaches its threshold. At
 * that point the upgrade window is shown, rep is granted, the trip's building level rises and the
 * next model is loaded.
 */
using UnityEngine;

public class rpControl : MonoBehaviour {
	public enum upgradeType {empty, ppl, cargo};
	private int id;
	private int trip_id;
	public upgradeType[] type = new upgradeType[3];
	public int[] currentState = new int[3];
	public int[] maxState = new int[3];

	public rpControl(int tmp_id, int tmp_trip_id){
		SetUpgradeModel(tmp_id);
		trip_id = tmp_trip_id;
	}

	/// <summary>
	/// Every slot is reset to empty first, so models 0 to 4 type only slot 0, with thresholds 5,
	/// 55, 100, 150 and 200. Any other model leaves maxState as it was and every slot empty.
	/// </summary>
	public void SetUpgradeModel(int tmp_id){
		type[0] = upgradeType.empty;
		type[1] = upgradeType.empty;
		type[2] = upgradeType.empty;
		switch (tmp_id){
			case 0:
				type[0] = upgradeType.ppl;
				maxState[0] = 5;
				break;
			case 1:
				type[0] = upgradeType.ppl;
				maxState[0] = 55;
				break;
			case 2:
				type[0] = upgradeType.ppl;
				maxState[0] = 100;
				break;
			case 3:
				type[0] = upgradeType.ppl;
				maxState[0] = 150;
				break;
			case 4:
				type[0] = upgradeType.ppl;
				maxState[0] = 200;
				break;
		}

	}

	public void SetID(int tmpID){
		id = tmpID;
	}

	// SERVICE
	private void LoadCurState(){
		currentState[0] = 0;
	}

	public void IncreasePPLState(int addedPPL){
		currentState[0] += addedPPL;
		if (currentState[0] >= maxState[0]){
			Debug.LogWarning("UPGRADED!");
			gui_message_hendler gui_handler = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();
			gui_handler.ShowTripUpgradeWindow(trip_id, 0);
			controlScript control = GameObject.Find("_Control").GetComponent<controlScript>();
			control.AddRep(control.list_allTrips[id].GetRepCount(control.list_allTrips[id].GetBuildingLevel()));
			SetUpgradeModel(control.list_allTrips[id].GetUpgradeModel(control.list_allTrips[id].IncreaseBuildingLevel ()));
			// Surplus is dropped: with threshold 5, a state of 3 plus 4 gives 7, which upgrades
			// and then restarts at 0.
			currentState[0] = 0;
		}
	}

	public upgradeType CheckType(){
		return type[0];
	}
}
