/*
 * Describes a ship order: kind, destination, distance, profit and coefficient, people and cargo
 * limits, level range and time type. Orders come from a hard-coded preset index, from a string
 * dictionary of parsed values, or as a partial copy of another order.
 */
using UnityEngine;
using System.Collections.Generic;

public class global_orderClass : MonoBehaviour {

	public short type = -1; //1 - People, 2 - Cargo, 3 - Mixed
	public int orderID = -1; //numberID of order to generate db
	public int destinationID = -1; //numberID of selected port
	public int berthID = -1; //numberID of berth
	public int level, level_max;
	public float distance;

	public float profitCoef = 1;

	public string name, iconName, description;

	public float profit;

	public float timesDone;

	public int max_ppl;
	public int max_cargo;
	public int timeType;
	//0 - normal;
	//1 - long;
	//2 - unlock;

	public bool isActive;

	public float time_startTS, time_durationTS;

	public global_orderClass (int a) {
		if (a == 0) {
			this.type = 1;
			orderID = 1;
			this.name = "Near Island";
			this.description = "To milk farm";
			distance = 200;
			profit = 100;
			max_ppl = 8;
			max_cargo = 0;
			iconName = "island";
			profitCoef = 1;
			level = 1;
			timeType = 0;
			destinationID = 1;
		}
		// This preset sets no description or destinationID, so they stay null and -1.
		if (a == 1) {
			this.type = 1;
			orderID = 2;
			this.name = "Far Island";
			distance = 1500;
			profit = 800;
			max_ppl = 12;
			max_cargo = 2;
			iconName = "island";
			profitCoef = 1;
			level = 1;
			timeType = 1;
		}

		if (a == 2) {
			this.type = 1;
			orderID = 2;
			this.name = "Maid Cafe";
			distance = 320;
			profit = 320;
			max_ppl = 12;
			max_cargo = 2;
			iconName = "island";
			profitCoef = 1.1f;
			level = 1;
			timeType = 0;
		}

		// When a is 2 this block runs after the previous one and overwrites every field it set, so
		// preset 2 ends as this cargo order.
		if (a == 2) {
			this.type = 2;
			orderID = 3;
			this.name = "To Wonderland";
			distance = 250;
			profit = 120;
			max_ppl = 12;
			max_cargo = 2;
			iconName = "island";
			profitCoef = 1.2f;
			level = 1;
			timeType = 0;
		}
	}

	/// <summary>
	/// Every listed key must be present or the dictionary indexer throws; numbers go through Parse,
	/// which throws on text that is not a number.
	/// </summary>
	public global_orderClass (Dictionary<string, string> dict) {
		Debug.Log ("All ok");
		type = short.Parse (dict ["type"]);
		orderID = int.Parse (dict ["id"]);
		name = dict ["name"];
		iconName = dict ["spriteName"];
		distance = int.Parse (dict ["distance"]);
		// The profit coefficient goes through float.Parse, so a fractional value such as "1.1"
		// loads as written.
		profitCoef = float.Parse (dict ["profit_coef"]);
		max_ppl = int.Parse (dict ["ppl"]);
		max_cargo = int.Parse (dict ["cargo"]);
		level = int.Parse (dict ["level"]);
		level_max = int.Parse (dict ["maxlevel"]);
		timeType = int.Parse (dict ["timetype"]);
		description = dict ["description"];
		// Any nonzero number marks the order active; only 0 leaves it inactive.
		if (int.Parse (dict ["active"]) == 0) {
			isActive = false;
		} else {
			isActive = true;
		}

		profit = 0;
	}

	/// <summary>
	/// Copies a subset of fields; profitCoef goes back to 1, destinationID and berthID to -1, and
	/// level, description and timeType keep their defaults.
	/// </summary>
	public global_orderClass (global_orderClass newobj) {
		type = newobj.type;
		orderID = newobj.orderID;
		name = newobj.name;
		distance = newobj.distance;
		profit = newobj.profit;
		max_ppl = newobj.max_ppl;
		max_cargo = newobj.max_cargo;
		iconName = newobj.iconName;
	}

	private void GenerateOrder (int shipID, int timeS) {
		Debug.Log ("Order succsessfully gentrated for ship " + shipID);
	}
}
