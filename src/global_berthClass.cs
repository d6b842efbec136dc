/*
 * Holds one berth's state as a component: purchase and unlock data, passenger and cargo capacities
 * and counts, trip flags and the current shipStatus. The level constructor picks a preset by its
 * argument and then rewrites berth_level, the copy constructor carries over a subset of fields,
 * and UpgradeBerth raises the level by one.
 */
using UnityEngine;

public class global_berthClass : MonoBehaviour {

	public bool shipInStock;
	public short berthID;
	public short berth_level;
	public short unlock_level = -1;
	/// <summary>
	/// In every preset of the level constructor exactly one of buy_premium and buy_coins is -1 and
	/// the other holds the price.
	/// </summary>
	public short buy_premium = -1;

	public int buy_coins = -1;
	public short ppl_now;
	public short ppl_now_shadow;
	public short berth_ppl_capacity;
	public short berth_cargo_capacity;
	public short cargo_now;
	public int shipUniqueID;

	public bool startTrip;
	public bool startCargoTrip;
	public bool startNewCargoTrip;
	public bool shipInTrip;
	public bool isClosed;
	public bool collectReward;
	public bool reactivateShip;
	public bool returnedHome;

	public float sail_timer;

	public int backType;

	public bool unlocked;

	public bool util_removeShip;
	public bool util_removeShipObj;
	public bool util_speedup;

	public string name, description, img;

	public short id = -1;

	public int order_1, order_2, order_3, order_event;

	public berthTypes berthType;

	public bool hasBufferPeople;

	public shipStatus curStatus;

	public int selectedOrder = -1;

	//For cargoships only
	public int totalCargo = -1;

	public enum berthTypes{
		wooden,
		stone,
		japan,
		building
	}

	public enum shipStatus{
		watingOrder,
		boardingPpl,
		readyToTrip,
		goingToTrip,
		horizontalMoving,
		inTrip,
		returningBack,
		collectReward
	}

	public global_berthClass () {}

	/// <summary>
	/// The argument is used as a preset selector; values other than 1, 3, 4, 5, 8, 9, 11, 12, 14,
	/// 18, 19 and 22 leave only berth_level set. The ifs below test berth_level after earlier
	/// blocks may have rewritten it, but each block writes 0, 1 or 2 and the only test for one of
	/// those (1) comes first, so at most one preset applies: 8 becomes 1 and nothing later matches.
	/// </summary>
	public global_berthClass (short level) {
		berth_level = level;

		//Type data rework
		if (berth_level == 1) {
			berth_ppl_capacity = 25;
			berth_cargo_capacity = 25;
			berth_level = 0;
			name = "Wooden Berth";
			description = "+10% gold";
			buy_coins = 100;
			buy_premium = -1;
			unlock_level = 10;
			img = "gui_berth1";
			id = 1;
		}
		if (berth_level == 8) {
			berth_ppl_capacity = 50;
			berth_cargo_capacity = 50;
			name = "Stone Berth preAct";
			description = "+15% gold";
			buy_coins = 20;
			buy_premium = -1;
			berth_level = 1;
			unlock_level = 1;
			img = "gui_berth2";
			id = 8;
			berthType = berthTypes.stone;
		}
		// From here on the presets set no capacities, so berth_ppl_capacity and
		// berth_cargo_capacity stay 0 for them.
		if (berth_level == 3) {
			berth_level = 2;
			name = "Future Berth";
			description = "+20% gold";
			buy_coins = 1;
			buy_premium = -1;
			unlock_level = 2;
			img = "gui_berth5";
			id = 3;
		}
		if (berth_level == 4) {
			berth_level = 2;
			name = "Hero Berth";
			description = "+25% gold";
			buy_coins = -1;
			buy_premium = 20;
			unlock_level = 1;
			img = "gui_berth4";
			id = 4;
			backType = 1;
		}
		if (berth_level == 5) {
			berth_level = 2;
			name = "Broken";
			description = "+15% energy";
			buy_coins = 150;
			buy_premium = -1;
			unlock_level = 1;
			img = "gui_berth5";
			id = 5;
			backType = 1;
		}
		if (berth_level == 9) {
			berth_level = 2;
			name = "Goldstone";
			description = "+15% energy";
			buy_coins = 12;
			buy_premium = -1;
			unlock_level = 1;
			img = "gui_berth2";
			id = 9;
			backType = 1;
		}
		if (berth_level == 11) {
			berth_level = 2;
			name = "Glass Berth";
			description = "+15% energy";
			buy_coins = 150;
			buy_premium = -1;
			unlock_level = 1;
			img = "gui_berth5";
			id = 11;
			backType = 1;
		}

		//Act 03
		if (berth_level == 12) {
			berth_level = 0;
			unlock_level = 1;
			name = "Log Berth";
			description = "+20% gold";
			buy_coins = 99;
			buy_premium = -1;
			img = "gui_berth5";
			id = 12;
		}
		if (berth_level == 14) {
			berth_level = 0;
			unlock_level = 1;
			name = "Sandy Berth";
			description = "+20% sand :)";
			buy_coins = 35;
			buy_premium = -1;
			img = "gui_berth5";
			id = 14;
		}
		if (berth_level == 18) {
			berth_level = 2;
			name = "Eastern berth";
			description = "+35% energy";
			buy_coins = 75;
			buy_premium = -1;
			unlock_level = 1;
			img = "gui_berth6";
			id = 18;
		}
		if (berth_level == 19) {
			berth_level = 0;
			name = "Meadow berth";
			description = "+35% kawai";
			buy_coins = 15;
			buy_premium = -1;
			unlock_level = 1;
			img = "gui_berth6";
			id = 19;
		}
		if (berth_level == 22) {
			berth_level = 0;
			name = "Bluestine berth";
			description = "+35% blueray";
			buy_coins = 25;
			buy_premium = -1;
			unlock_level = 1;
			img = "gui_berth3";
			id = 22;
		}
	}

	/// <summary>
	/// Copies only the listed fields; the rest take their initial values, so id, unlock_level and
	/// selectedOrder return to -1, the trip flags to false and curStatus to watingOrder.
	/// </summary>
	public global_berthClass (global_berthClass copyOfObj) {
		shipInStock = copyOfObj.shipInStock;
		berthID = copyOfObj.berthID;
		berth_level = copyOfObj.berth_level;
		buy_premium = copyOfObj.buy_premium;
		berth_ppl_capacity = copyOfObj.berth_ppl_capacity;
		berth_cargo_capacity = copyOfObj.berth_cargo_capacity;
		shipUniqueID = copyOfObj.shipUniqueID;
		buy_coins = copyOfObj.buy_coins;
		name = copyOfObj.name;
		description = copyOfObj.description;
	}

	public void BuyShips (int id) {

	}

	public void UpgradeBerth () {
		berth_level++;
	}

	public void RenderBerthModel () {
		
	}
}
