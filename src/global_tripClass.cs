/*
 * Describes a destination building that ships travel to: its kind and place, trip time, gold,
 * experience or cargo rewards, a current order of element slots, and per-level orders, reputation,
 * upgrade models and reputation thresholds. The constructor fills this data from a switch on the
 * id, GenerateOrder copies the current level's stored order into order, and RemoveElementFromOrder
 * counts it down until the status becomes waiting. The level starts at 0 and IncreaseBuildingLevel
 * and LevelUp each raise it by one.
 */
using UnityEngine;
using System.Collections.Generic;

public class global_tripClass : MonoBehaviour {

	//Объекты, у которых отправляется корабль
	public enum tripTypes {
		people,
		cargo,
		fishing,
		mixed
	}

	public enum tripPlace {
		market,
		zoo,
		unassigned

	}

	public enum tripStatuses {
		hasOrder,
		waiting
	}

	tripTypes type;
	/// <summary>
	/// Not set by the constructor, so a new trip starts with status hasOrder, the first enum
	/// member.
	/// </summary>
	tripStatuses status;
	tripPlace place;

	int tripID;

	//количество секунд поездки
	int tripTime;
	//количество крупных монет за поездку
	int goldReward;
	//количество опыта за поездку
	int xpReward;
	//Уровень, с которого открыт объект
	int unlockLevel;

	string name;
	string icon;
	string smIcon;
	string bigIcon;

	public int level;

	storage_control.cargoTypes cargoReward;

	/// <summary>
	/// Set per id group: 0 for ids 0 to 4, 1 for 100 and 101, 2 for 200 to 202 and 3 for 300;
	/// GetTripTypeOLD returns it.
	/// </summary>
	int deleteType;
	public List<elementSlot> order = new List<elementSlot>();
	/// <summary>
	/// Keyed by building level; only id 0 fills it, with levels 1, 2 and 3.
	/// </summary>
	Dictionary<int, List<elementSlot>> orderList = new Dictionary<int, List<elementSlot>>();
	//Репутация, получаемая с уровня
	Dictionary<int, int> reputationList = new Dictionary<int, int>();
	//Это Id объекта, а не id модели объекта.
	public int[] upgradeModel = new int[5];
	//Количество репутации, необходимое для перехода на след.уровень
	int[] reputationCount = new int[5];

	/// <summary>
	/// Any id without a case leaves name null, times and rewards 0 and both arrays zeroed.
	/// </summary>
	public global_tripClass(int id) {

		level = 0;
		tripID = id;
		SetBuildingLevel (id);

		//Место
		switch (id) {
		
		case 0:


			place = tripPlace.market;
			type = tripTypes.people;
			name = "Market";
			tripTime = 30;
			unlockLevel = 0;
			goldReward = 10;
			xpReward = 10;
			icon = "00market_large01";
			smIcon = "market";
			bigIcon = "00market_large02";

			// The starting order is filled here directly; GenerateOrder at level 0 would find no
			// entry, as orderList starts at level 1.
			elementSlot el = new elementSlot (elementClass.elementTypes.casualPeople, 8);
			order.Add (el);


			List<elementSlot> level1Order = new List<elementSlot> ();
			level1Order.Add (new elementSlot (elementClass.elementTypes.casualPeople, 15));

			orderList.Add (1, level1Order);

			List<elementSlot> level2Order = new List<elementSlot> ();
			level2Order.Add (new elementSlot (elementClass.elementTypes.casualPeople, 50));

			orderList.Add (2, level2Order);

			List<elementSlot> level3Order = new List<elementSlot> ();
			level3Order.Add (new elementSlot (elementClass.elementTypes.casualPeople, 250));
		
			// GenerateOrder copies this list, so removals from the order leave the stored level
			// list as it is.
			orderList.Add (3, level3Order);



			reputationList.Add (0, 15);
			reputationList.Add (1, 15);
			reputationList.Add (2, 15);
			reputationList.Add (3, 15);
			reputationList.Add (4, 15);

			deleteType = 0;
			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;

		case 1:
			place = tripPlace.zoo;
			type = tripTypes.cargo;
			name = "Zoo";
			tripTime = 60;
			unlockLevel = 1;
			goldReward = 15;
			xpReward = 15;
			icon = "01_zoo_large_01";
			smIcon = "zoo";
			bigIcon = "00market_large02";

			elementSlot el1 = new elementSlot (elementClass.elementTypes.wood, 999);
			// The zoo's starting order is one slot of 999 wood; it has no per-level orders, so
			// GenerateOrder only logs an error for it.
			order.Add (new elementSlot (elementClass.elementTypes.wood, 999));

			reputationList.Add (0, 15);
			reputationList.Add (1, 15);
			reputationList.Add (2, 15);
			reputationList.Add (3, 15);
			reputationList.Add (4, 15);

			name = "Zoo";
			tripTime = 60;
			unlockLevel = 1;
			deleteType = 0;
			goldReward = 15;
			xpReward = 15;
			icon = "01_zoo_large_01";
			smIcon = "zoo";

			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;


			reputationCount [0] = 15;
			reputationCount [1] = 25;
			reputationCount [2] = 35;
			reputationCount [3] = 45;
			reputationCount [4] = 55;

			break;

		// From this case on place and type are not set, so they read as market and people, the
		// first enum members; bigIcon stays null, and smIcon too from case 3 on.
		case 2:
			

			name = "Airport";
			tripTime = 90;
			unlockLevel = 1;
			deleteType = 0;
			goldReward = 20;
			xpReward = 20;
			icon = "02_airport_01";
			smIcon = "airport 3";
			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;

		case 3:
			name = "Beach";
			tripTime = 120;
			unlockLevel = 10;
			deleteType = 0;
			goldReward = 25;
			xpReward = 25;
			icon = "03_beach_01";

			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;

		case 4:
			name = "Casino";
			tripTime = 150;
			unlockLevel = 15;
			deleteType = 0;
			goldReward = 30;
			xpReward = 30;
			icon = "04_casino_01";

			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;

		case 100:
			name = "Farm";
			tripTime = 360;
			unlockLevel = 1;
			deleteType = 1;
			goldReward = 45;
			xpReward = 45;
			icon = "100_farm_01";

			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;
		case 101:
			name = "Corporation";
			tripTime = 460;
			unlockLevel = 1;
			deleteType = 1;
			goldReward = 45;
			xpReward = 45;
			icon = "101_corporation_01";

			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;

		case 200:
			name = "Bricks";
			tripTime = 15;
			unlockLevel = 1;
			deleteType = 2;
			goldReward = 0;
			xpReward = 0;
			cargoReward = storage_control.cargoTypes.bricks;
			icon = "101_corporation_01";

			upgradeModel [0] = 0;
			upgradeModel [1] = 1;
			upgradeModel [2] = 2;
			upgradeModel [3] = 3;
			upgradeModel [4] = 4;

			reputationCount [0] = 10;
			reputationCount [1] = 20;
			reputationCount [2] = 30;
			reputationCount [3] = 40;
			reputationCount [4] = 50;

			break;
		// Cases 201, 202 and 300 leave upgradeModel and reputationCount all 0, and 202 and 300
		// leave both rewards 0.
		case 201:
			name = "Water";
			tripTime = 30;
			unlockLevel = 1;
			deleteType = 2;
			goldReward = 0;
			xpReward = 0;
			cargoReward = storage_control.cargoTypes.water;
			icon = "101_corporation_01";
			break;
		case 202:
			name = "Fanera";
			tripTime = 45;
			unlockLevel = 1;
			deleteType = 2;
			cargoReward = storage_control.cargoTypes.plywood;
			icon = "101_corporation_01";
			break;

		case 300:
			name = "People";
			tripTime = 120;
			unlockLevel = 1;
			deleteType = 3;
			cargoReward = storage_control.cargoTypes.plywood;
			icon = "100_farm_01";
			cargoReward = storage_control.cargoTypes.ppl_casual;
			break;

		default:
			break;
		}
	
	}
	//Функции
	public int GetTripTime(){
		return tripTime;
	}

	public string GetName()
	{
		return name;
	}
	public int GetGoldReward()
	{
		return goldReward;
	}
	public int GetXpReward(){
		return xpReward;
	}

	public string GetIcon(){
		return icon;
	}
	public string GetSmIcon(){
		return smIcon;
	}

	public int GetUnlockLvl(){

		return unlockLevel;
	}

	public tripStatuses GetStatus(){
		
		return status;
	}

	public void SetStatus(tripStatuses tmpStatus){

		status = tmpStatus;
	}

	public string GetBigIcon()
	{
		return bigIcon;
	}


	public int GetBuildingLevel(){
		return level;
	}

	/// <summary>
	/// level must be 0 to 4, the length of upgradeModel; any other value throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int GetUpgradeModel(int level){
		Debug.LogWarning ("um " + upgradeModel [level]);
		return upgradeModel [level];
	}

	/// <summary>
	/// Same 0 to 4 range as GetUpgradeModel; outside it the array access throws.
	/// </summary>
	public int GetRepCount(int level){
		return reputationCount [level];
	}

	/// <summary>
	/// Ignores id and always resets the level to 0.
	/// </summary>
	public void SetBuildingLevel(int id){
		level = 0;
	}

	/// <summary>
	/// Neither this nor LevelUp has an upper bound, so the level can pass 4, after which
	/// GetUpgradeModel and GetRepCount throw.
	/// </summary>
	public int IncreaseBuildingLevel(){
		level++;
		Debug.LogWarning ("ls " + level.ToString ());
		return level;
	}


	public int GetTripTypeOLD(){
		return deleteType;
	}

	public tripTypes GetTripType(){
		return type;
	}

	public storage_control.cargoTypes GetCargoReward(){
		return cargoReward;
	}

	/// <summary>
	/// Each slot of the given type with a positive count loses one, not just the first match. Only
	/// the last slot that reached 0 in this call is removed: with two matching slots at 1 and 1,
	/// both drop to 0, the one at index 1 is removed and the other stays with count 0, keeping the
	/// order non-empty.
	/// </summary>
	public void RemoveElementFromOrder(elementClass.elementTypes type){

		Debug.Log ("Removing Element by type " + type + " Count " + order.Count);
		int indextDelete = -1;

		for(int i = 0; i < order.Count; i++){
			if(order[i].type == type && order[i].count > 0) {
				order[i].count--;
				if(order[i].count == 0) {
					indextDelete = i;
				}

			}
		}

		if(indextDelete != -1) {

			order.RemoveAt (indextDelete);
		}

		// An empty order switches the trip to waiting; nothing in this method switches it back,
		// which only SetStatus does.
		if(order.Count == 0) {
			status = tripStatuses.waiting;
		}
	}


	/// <summary>
	/// The order is a copy of the level's stored order, so the stored level data stays whole.
	/// </summary>
	public void GenerateOrder(){
		// The list is cleared before the lookup, so a level without stored data leaves order
		// empty; for id 0 at level 0 this logs an error, and after one LevelUp it yields one slot
		// of 15 casualPeople.
		order.Clear ();
		if (orderList.ContainsKey (level)) {
			order = orderList [level].ConvertAll (slot => new elementSlot (slot.type, slot.count));
		} else {
			Debug.LogError ("No data for level " + level);
		}
	}


	public void LevelUp(){
		level++;
	}
	/// <summary>
	/// Only ids 0 and 1 have reputation, for levels 0 to 4; other ids or levels log an error and
	/// give 0.
	/// </summary>
	public int GetReputation(){
		if (reputationList.ContainsKey (level)) {
			return reputationList [level];
		} else {
			Debug.LogError ("No reputation value");
			return 0;
		}
	}

	public tripPlace GetTripPlace(){
		return place;
	}

	public int GetTripID(){
		return tripID;
	}

	public string GetTripName(){
		return name;
	}
}
