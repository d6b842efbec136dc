/*
 * Keeps a cargo store with one count slot per kind in list_cargo, taken from a catalogue of four
 * kinds built by CreateCargo. Getters read either the slots by slot index or the catalogue by
 * catalogue index. Start builds the catalogue before adding 4 bricks, because AddCargo looks kinds
 * up in it.
 */
using UnityEngine;
using System.Collections.Generic;

public class storage_control : MonoBehaviour {
	public enum cargoTypes {bricks, plywood, water, hamburger, pizza, gold, ppl_casual};
	/// <summary>
	/// One catalogue entry, copied by value into each CargoSlot.
	/// </summary>
	public struct Cargo {
		private int cost;
		public cargoTypes type;
		public string name;
		public string icon;
		public int skipPrice;

		public Cargo(cargoTypes cT, int tmp_cost, string tmp_name, string tmp_icon, int tmp_skipPrice){
			this.cost = tmp_cost;
			this.type = cT;
			this.name = tmp_name;
			this.icon = tmp_icon;
			this.skipPrice = tmp_skipPrice;
		}
	}

	public class CargoSlot{
		public Cargo item;
		public int count;

		public CargoSlot(Cargo tmp_item, int tmp_count){
			this.item = tmp_item;
			this.count = tmp_count;
		}
	}

	public List<CargoSlot> list_cargo = new List<CargoSlot>();
	public List<Cargo> list_allcargo = new List<Cargo>();
	public Cargo bricks;
	public Cargo plywood;
	public Cargo water;
	public Cargo ppl_casual;

	[SerializeField] private int storageLevel = 1;
	[SerializeField] private int storageCapacity = 50;



	/// <summary>
	/// A new kind copies its catalogue entry into a fresh slot. A kind missing from the catalogue,
	/// such as pizza, makes FindCargoIdByType return -1, and the list index then throws.
	/// </summary>
	public void AddCargo(cargoTypes tmp_type, int tmp_count){
		int tmpID = -1;
		for (int i = 0; i < list_cargo.Count; i++){
			if (list_cargo[i].item.type == tmp_type){
				tmpID = i;
			}
		}

		if (tmpID == -1){
			CargoSlot tmp_cargo_slot = new CargoSlot(list_allcargo[FindCargoIdByType(tmp_type)], tmp_count);
			list_cargo.Add(tmp_cargo_slot);
		} else {
			list_cargo[tmpID].count = list_cargo[tmpID].count + tmp_count;
		}
	}

	/// <summary>
	/// deleteID is compared with the cargoTypes value, not a slot index. Only the first matching
	/// slot loses one unit, and it is removed at 0; bricks (0) with count 1 disappears.
	/// </summary>
	public void RemoveCargo(int deleteID){
		int deletedNum = -1;
		bool isChecked = false;
		for (int i = 0; i < list_cargo.Count; i++){
			if ((int)list_cargo[i].item.type == deleteID){
				if (!isChecked){
					list_cargo[i].count--; // decrease count
					isChecked = true;
					if (list_cargo[i].count == 0){
						deletedNum = i;
					}
				}
			}
		}
		if (deletedNum != -1){
			list_cargo.RemoveAt(deletedNum);
		}
	}

	void Start () {
		CreateCargo();

		for (int i = 0; i < 4; i++){
			AddCargo(cargoTypes.bricks, 1);
		}

	}
	
	void Update () {
		
	}

	void CreateCargo(){
		bricks = new Cargo(cargoTypes.bricks ,1, "bricks", "box_108_1", 15);
		list_allcargo.Add(bricks);
		plywood = new Cargo(cargoTypes.plywood, 5, "fanera", "box_108_2", 20);
		list_allcargo.Add(plywood);
		water = new Cargo(cargoTypes.water, 3, "water", "box_108_5", 25);
		list_allcargo.Add(water);
		ppl_casual = new Cargo(cargoTypes.ppl_casual, 0, "human", "bus_driver", 25);
		list_allcargo.Add(ppl_casual);
	}

	/// <summary>
	/// Returns the last catalogue index of that kind, or -1 after logging.
	/// </summary>
	private int FindCargoIdByType(cargoTypes c_tmp){
		int tmpID = -1;
		for (int i = 0; i < list_allcargo.Count; i++){
			if (list_allcargo[i].type == c_tmp){
				tmpID = i;
			}
		}

		if (tmpID == -1){
			Debug.LogError("NO CARGO WITH THAT ID");
		}

		return tmpID;
	}



	/// <summary>
	/// Getters without Global read list_cargo. The Global ones read list_allcargo, ordered bricks,
	/// plywood, water, ppl_casual.
	/// </summary>
	public int GetSlotsCount(){
		return list_cargo.Count;
	}

	public int GetItemCount(int itemNum){
		return list_cargo[itemNum].count;
	}

	public string GetItemName(int itemNum){
		return list_cargo[itemNum].item.name;
	}

	/// <summary>
	/// Returns noname when the kind is not in the catalogue.
	/// </summary>
	public string GetCargoIcon(cargoTypes itemType){
		string icon = "noname";
		for (int i = 0; i < list_allcargo.Count; i++){
			if (list_allcargo[i].type == itemType){
				icon = list_allcargo[i].icon;
			}
		}
		return icon;
	}

	public string GetItemIcon(int itemNum){
		return list_cargo[itemNum].item.icon;
	}

	public string GetGlobalItemIcon(int itemNum){
		return list_allcargo[itemNum].icon;
	}

	public int GetItemPrice(int itemNum){
		return list_cargo[itemNum].item.skipPrice;
	}

	public int GetGlobalItemPrice(int itemNum){
		return list_allcargo[itemNum].skipPrice;
	}

	public int GetItemType(int itemNum){
		return (int)list_cargo[itemNum].item.type;
	}

	public int GetStorageCapacity(){
		return storageCapacity;
	}

	/// <summary>
	/// Free space is capacity minus the summed slot counts; with the 4 starting bricks and capacity
	/// 50 it is 46.
	/// </summary>
	public int GetFreeSpace(){
		int tmp = 0;
		foreach (CargoSlot tmp_item in list_cargo){
			tmp = tmp + tmp_item.count;
		}
		return storageCapacity - tmp;
	}
}
