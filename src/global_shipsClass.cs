/*
 * Describes a ship type and one ship's placement: capacities, speed, range, shop prices and unlock
 * levels, sprite names with scale and position corrections, and the ship's berth and status. Ships
 * are built from a numeric preset, from a string dictionary of parsed values, or as a copy of
 * another ship.
 */
using UnityEngine;
using System.Collections.Generic;

public class global_shipsClass {

	public enum shipTypes {
		people,
		cargo,
		fishing
	}

	public short type;

	public int ppl_capacity;
	public int cargo_capacity;
	public int speed;
	public int max_distance;

	/// <summary>
	/// In every numeric preset exactly one of shop_buy_coins and shop_buy_premium is -1 and the
	/// other holds the price.
	/// </summary>
	public int shop_buy_coins;
	public int shop_buy_premium;
	public int shop_cell;
	public int shipTypeID = -1;

	public bool inBerth = false;
	public int currentBerth;
	public int harborID;

	public short levelRequred;
	private short berthLvlRequried;
	private short debug_profitability;
	public short sell_type;
	public bool inSale;

	public float scaleFactor, x_correction, y_correction, sail_correction;

	/// <summary>
	/// Every constructor sets idle here or copies the source's status, so a new ship starts idle
	/// unless copied from one in another status.
	/// </summary>
	public shipStatuses shipStatus = shipStatuses.idle;
	//Ship statuses:
	public enum shipStatuses {
		idle,
		prepareToSail,
		inSail,
		boarding,
		collectReward,
		readyToTrip,
		grabbingPpl,
		inReturn,
		cargoBoarding
	}

	public string name;
	public string icon, spriteName, spriteSubName, spriteGlassName;

	public short status = 0;

	//Mule
	public global_shipsClass (short type) {
		// The parameter shadows the field, so the body writes the field through this. Presets 1,
		// 2, 3 and 5 end with type 1 and preset 0 with type 2; any other value leaves every field
		// at its default, so shipTypeID stays -1, name null and currentBerth 0 rather than -1.
		if (type == 1) {
			this.type = 1;
			this.levelRequred = 1;
			this.ppl_capacity = 26;
			this.cargo_capacity = 31;
			this.speed = 200;
			this.max_distance = 25;

			this.shop_buy_coins = -1;
			this.shop_buy_premium = 38;
			this.shop_cell = 15;
			this.berthLvlRequried = 1;
			this.name = "Little Mule";
			this.spriteName = "cargo4";
			this.status = 0;
			this.shipStatus = shipStatuses.idle;
			this.inBerth = false;
			this.currentBerth = -1;

			this.sell_type = 0;
			this.inSale = true;

			this.scaleFactor = 0.6f;
			this.x_correction = 0;
			this.y_correction = 0f;
			this.sail_correction = 0.7f;

			shipTypeID = 2;
		}

		if (type == 2) {
			this.type = 1;
			this.levelRequred = 1;
			this.ppl_capacity = 42;
			this.cargo_capacity = 63;
			this.speed = 250;
			this.max_distance = 25;

			this.shop_buy_coins = 100;
			this.shop_buy_premium = -1;
			this.shop_cell = 25;
			this.berthLvlRequried = 1;
			this.name = "Big Blue";
			this.spriteName = "cargo5";
			this.status = 0;
			this.shipStatus = shipStatuses.idle;
			this.inBerth = false;
			this.currentBerth = -1;

			this.sell_type = 1;
			this.inSale = true;

			this.scaleFactor = 0.5f;
			this.x_correction = 0;
			this.y_correction = 0.3f;
			this.sail_correction = 1f;

			shipTypeID = 3;
		}
		if (type == 3) {
			this.type = 1;
			this.levelRequred = 1;
			this.ppl_capacity = 12;
			this.cargo_capacity = 20;
			this.speed = 300;
			this.max_distance = 15;

			this.shop_buy_coins = 25;
			this.shop_buy_premium = -1;
			this.shop_cell = 5;
			this.berthLvlRequried = 1;
			this.name = "Cargo Heaven";
			this.spriteName = "Cargo2";
			this.status = 0;
			this.shipStatus = shipStatuses.idle;
			this.inBerth = false;
			this.currentBerth = -1;

			this.sell_type = 0;
			this.inSale = true;

			this.scaleFactor = 0.5f;
			this.x_correction = 0;
			this.y_correction = -0.3f;
			this.sail_correction = 1f;

			shipTypeID = 4;
		}
		if (type == 0) {
			this.type = 2;
			this.levelRequred = 1;
			this.ppl_capacity = 16;
			this.cargo_capacity = 5;
			this.speed = 300;
			this.max_distance = 15;

			this.shop_buy_coins = 25;
			this.shop_buy_premium = -1;
			this.shop_cell = 95;
			this.berthLvlRequried = 1;
			this.name = "Mira_Test";
			this.spriteName = "08base_main";
			this.icon = "01base_ico";
			this.status = 0;
			this.shipStatus = shipStatuses.idle;
			this.inBerth = false;
			this.currentBerth = -1;

			this.sell_type = 0;
			this.inSale = true;

			this.scaleFactor = 0.5f;
			this.x_correction = 0;
			this.y_correction = -0.3f;
			this.sail_correction = 1f;

			shipTypeID = 0;
		}

		// This preset assigns this.type last and sets no shop_cell, so shop_cell stays 0; it is
		// the only preset that names sub and glass sprites.
		if (type == 5) {
			this.name = "Viking's heart";
			this.icon = "08base_ico";
			this.spriteName = "08base_main";
			this.spriteSubName = "08base_sub";
			this.spriteGlassName = "nowin";
			this.ppl_capacity = 4;
			this.cargo_capacity = 0;
			this.speed = 0;
			this.inSale = true;
			this.berthLvlRequried = 0;
			this.shop_buy_coins = 100;
			this.shop_buy_premium = -1;
			this.levelRequred = 2;
			this.sell_type = 1;

			this.scaleFactor = 0.4f;
			this.x_correction = 1;
			this.y_correction = -0.4f;
			this.sail_correction = 0.7f;

			this.max_distance = 25;
			this.status = 0;
			this.shipStatus = shipStatuses.idle;
			this.inBerth = false;
			this.currentBerth = -1;

			this.shipTypeID = 8;

			this.type = 1;
		}

	}

	/// <summary>
	/// Every listed key must exist or the dictionary indexer throws; numbers go through Parse, and
	/// inSale through bool.Parse, which accepts "True" or "False" in any letter case and throws on
	/// anything else.
	/// </summary>
	public global_shipsClass (Dictionary<string, string> dict) {
		type = short.Parse (dict ["type"]);
		name = dict ["name"];
		icon = dict ["icon"];
		spriteName = dict ["spriteName"];
		spriteSubName = dict ["spriteSubName"];
		spriteGlassName = dict ["spriteGlassName"];
		// Both capacities read the same "capacity" key, so a loaded ship always has equal people
		// and cargo capacity.
		ppl_capacity = int.Parse (dict ["capacity"]);
		cargo_capacity = int.Parse (dict ["capacity"]);
		speed = int.Parse (dict ["speed"]);
		inSale = bool.Parse (dict ["inSale"]);
		levelRequred = short.Parse (dict ["lvlRequried"]);
		berthLvlRequried = short.Parse (dict ["berthLvlRequried"]);
		shop_buy_coins = int.Parse (dict ["shop_buy_coins"]);
		shop_buy_premium = int.Parse (dict ["shop_buy_premium"]);
		sell_type = short.Parse (dict ["sell_type"]);

		// float.Parse follows the current culture, so whether a value such as "0.5" parses depends
		// on the decimal separator in use.
		scaleFactor = float.Parse (dict ["scaleFactor"]);
		x_correction = float.Parse (dict ["x_correction"]);
		y_correction = float.Parse (dict ["y_correction"]);
		sail_correction = float.Parse (dict ["sail_correction"]);

		// Range, status and placement are not read from the dictionary: every loaded ship starts
		// idle, unberthed, with currentBerth -1 and a range of 25.
		max_distance = 25;
		status = 0;
		shipStatus = shipStatuses.idle;
		inBerth = false;
		currentBerth = -1;
		shipTypeID = int.Parse (dict ["id"]);
	}

	/// <summary>
	/// Copies every data field except spriteSubName, spriteGlassName, harborID and
	/// debug_profitability, which keep their defaults (null or 0) in the copy.
	/// </summary>
	public global_shipsClass (global_shipsClass copyOfObj) {
		type = copyOfObj.type;

		levelRequred = copyOfObj.levelRequred;
		ppl_capacity = copyOfObj.ppl_capacity;
		cargo_capacity = copyOfObj.cargo_capacity;
		speed = copyOfObj.speed;
		max_distance = copyOfObj.max_distance;
		shop_buy_coins = copyOfObj.shop_buy_coins;
		shop_buy_premium = copyOfObj.shop_buy_premium;
		shop_cell = copyOfObj.shop_cell;
		berthLvlRequried = copyOfObj.berthLvlRequried;
		name = copyOfObj.name;
		spriteName = copyOfObj.spriteName;
		status = copyOfObj.status;
		shipStatus = copyOfObj.shipStatus;
		inBerth = copyOfObj.inBerth;
		currentBerth = copyOfObj.currentBerth;

		sell_type = copyOfObj.sell_type;
		inSale = copyOfObj.inSale;

		scaleFactor = copyOfObj.scaleFactor;
		x_correction = copyOfObj.x_correction;
		y_correction = copyOfObj.y_correction;
		sail_correction = copyOfObj.sail_correction;

		shipTypeID = copyOfObj.shipTypeID;

		icon = copyOfObj.icon;
	}
}
