/*
 * Holds the player's resources (level, experience, coins, bux, reputation, oil) along with the
 * template lists and owned lists of berths, ships, orders, missions and trips, and exposes them
 * through small public methods. On Start it fills list_allberths with a fixed set of berth
 * templates and builds trip, upgrade and cargo-upgrade entries from usersTrips. It then sets up
 * the experience bar through SetMaxXP and CalculateLevel(0) before setting initEnd. Experience
 * flows through CalculateLevel, which keeps tmp_expMax as experience inside the current level and
 * levelMax as that level's threshold. LoadData and SaveData move berths and ships to and from
 * PlayerPrefs as space-separated strings, where token n of every key belongs to the same berth or
 * ship, while OnApplicationPause writes the scalar resources when the app pauses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/**
 * 
 * 	Main class for globalscripts
 * 
 * */
public class controlScript : MonoBehaviour {
	public int res_level = 1;
	public int res_exp;
	[SerializeField] private int res_coins;
	[SerializeField] public int res_bux;
	public int res_cargo;
	private int res_ppl;
	private int res_rep;
	[SerializeField] private int max_oil;
	public int res_oil = 80;
	
	public int days_played;
	
	private int worldLength;
	private int missionProgress;
	public int lastMissionID;
	/// <summary>
	/// Four slots, each holding an index into list_allMissions or -1 for an empty slot;
	/// CheckMissions walks exactly four slots, so the array must keep at least four entries.
	/// </summary>
	public int[] activeMissions = {-1, -1, -1, -1};
	public int busType = 1;
	
	
	// GL objects!
	private float worldCoordinates;
	
	public GameObject showLoading;
	public GameObject woodenBerth;
	public GameObject createNewBerthRender;
	public GameObject scrollArea;
	public GameObject levelProgress;
	private int levelMax;
	private float levelMove;
	private Vector3 defaultLevPos;
	public int activeBerth = -1;
	public int berthCost = 50;
	private int tmp_expMax;
	public float defaultPos = 0.2f;
	
	public GameObject bus;
	public bool busActive;
	public bool busMode;
	public bool showBusIcon;
	public bool delBusIcon;
	
	public int lastHarborID;
	public int buildingBerthType;
	public int currentBerth;
	
	/// <summary>
	/// The list_all lists hold templates; LoadData copies entries out of list_allberths and
	/// list_allships by position into the owned lists list_berths and list_ships.
	/// </summary>
	public List<global_shipsClass> list_allships = new List<global_shipsClass>();
	public List<global_berthClass> list_allberths = new List<global_berthClass>();
	public List<global_orderClass> list_allOrders = new List<global_orderClass>();
	public List<global_missionsClass> list_allMissions = new List<global_missionsClass>();
	public List<vehicleClass> list_allBusses = new List<vehicleClass>();
	public List<global_tripClass> list_allTrips = new List<global_tripClass>();
	
	public List<global_berthClass> list_berths = new List<global_berthClass>();
	public List<global_shipsClass> list_ships = new List<global_shipsClass>();
	public List<global_orderClass> list_orders = new List<global_orderClass>();
	public List<vehicleClass> list_busses = new List<vehicleClass>();
	public List<rpControl> list_upgrades = new List<rpControl>();
	public List<cargo_order_control> list_cargoUpgrades = new List<cargo_order_control>();
	
	/// <summary>
	/// Keyed by trip id; Start reads it only for trip ids from 100 to 199 and uses level 0 when the
	/// key is absent, so it must be filled before Start to have any effect.
	/// </summary>
	public Dictionary<int, int> dict_upgradeLevels = new Dictionary<int, int>();
	
	private string lastAtribute = "-1";
	public bool harborMenu;
	private bool showDebug;
	public bool initEnd;
	
	private bool useLoadData = false;
	private bool isLoading;
	
	//===========>
	// TESTING VAR
	public int[] usersTrips;
	//<============
	
	private string name;
	private string value;
	public bool inEvent;
	private control_time cT;
	
	/*
	 * 
	 * 
	 * 	SETUP\LOAD SETTINGS
	 * 			STANDART
	 *  
	 * 				controlscript
	 * */
	private void Start () {
		Dictionary<string, string> tmp_Settings = new Dictionary<string, string>();
		// The numbers passed are not the list positions (the second template gets 8, the third
		// gets 3), and LoadData looks berths up by position in this list, so reordering or
		// inserting here changes which berth a saved value resolves to.
		global_berthClass tempBerth1 = new global_berthClass(1);
		list_allberths.Add(tempBerth1);
		
		global_berthClass tempBerth2 = new global_berthClass(8);
		list_allberths.Add(tempBerth2);
		
		global_berthClass tempBerth3 = new global_berthClass(3);
		list_allberths.Add(tempBerth3);
		
		global_berthClass tempBerth4 = new global_berthClass(4);
		list_allberths.Add(tempBerth4);
		
		global_berthClass tempBerth5 = new global_berthClass(5);
		list_allberths.Add(tempBerth5);
		
		global_berthClass tempBerth9 = new global_berthClass(9);
		list_allberths.Add(tempBerth9);
		
		global_berthClass tempBerth10 = new global_berthClass(11);
		list_allberths.Add(tempBerth10);
		
		global_berthClass tempBerth11 = new global_berthClass(12);
		list_allberths.Add(tempBerth11);
		
		global_berthClass tempBerth13 = new global_berthClass(14);
		list_allberths.Add(tempBerth13);
		
		global_berthClass tempBerth14 = new global_berthClass(18);
		list_allberths.Add(tempBerth14);
		
		global_berthClass tempBerth15 = new global_berthClass(19);
		list_allberths.Add(tempBerth15);
		
		global_berthClass tempBerth16 = new global_berthClass(22);
		list_allberths.Add(tempBerth16);
		
		//
		//LOAD
		//
		for(int i = 0; i < usersTrips.Count(); i++){
			global_tripClass tempTrip = new global_tripClass(usersTrips[i]);
			list_allTrips.Add(tempTrip);
			rpControl tmp_rp = new rpControl(tempTrip.upgradeModel[tempTrip.GetBuildingLevel()],usersTrips[i]);
			tmp_rp.SetID(i);
			if((usersTrips[i] >= 100) && (usersTrips[i] < 200)){
				int level;
				if(dict_upgradeLevels.ContainsKey(usersTrips[i])){
					level = dict_upgradeLevels[usersTrips[i]];
				}else{
					level = 0;
				}
				cargo_order_control tmp_co = new cargo_order_control(usersTrips[i],level);
				list_cargoUpgrades.Add(tmp_co);
			}
			
			list_upgrades.Add(tmp_rp);
		}
		//
		//END LOAD
		//
		levelMax = SetMaxXP(res_level);
		tmp_expMax = 3;
		tmp_expMax = res_exp - CalculateAllExp(res_level);
		if(tmp_expMax > 1){
			Debug.LogError("MORE THAN MAX");
		}
		// Adding 0 runs the level-up check on the loaded values and pushes the current bar
		// fraction to the progress display.
		CalculateLevel(0);
		
		initEnd = true;
	}
	
	/// <summary>
	/// Coroutine that only waits for the WWW request to finish; it has to be started with
	/// StartCoroutine to run.
	/// </summary>
	private IEnumerator LoadXML(string levelPath){
		WWW wwwLevel = new WWW(levelPath);
    	yield return wwwLevel;
	}
	
	/* 
	 * 
	 * 	GAME FUNCTIONS
	 * 		GENERAL
	 * 
	 * 
	 *  Generate order by time type.
	 * */
	public int GenerateOrder(int timetype, int shipID){
		// Create list for all avalible orders by time type
		List<int> tmp_order = new List<int>();
		Debug.Log("orders in stock "+list_allOrders.Count.ToString());
		// An order qualifies when its level is at or below res_level, its timeType equals timetype
		// and isActive is set; qualifying positions are collected so one can be drawn uniformly.
		for(int i = 0; i < list_allOrders.Count; i++){
			if(list_allOrders[i].level <= res_level){
				if(list_allOrders[i].timeType == timetype && list_allOrders[i].isActive){
					tmp_order.Add(i);
				}else{
					continue;
				}
			}
		}
		if(tmp_order.Count == 0){
			Debug.LogWarning("NO SUCSESSFULL ORDERS");
			return -1;
		}
		// Random.Range with integer bounds excludes the max, so the index is 0..Count-1. Callers
		// get an index into list_allOrders, not an order id, or -1 when no order matched.
		int result = Random.Range(0,tmp_order.Count);
		return tmp_order[result];
	}
	
	/*
	 * Check if generated mission is completed
	 * */
	public void CheckMissions(int orderID, int shipID){
		/* 
		 * Normal mission.
		 * */
		for(int i = 0; i < 4; i++){
			// Empty slots and completed missions are skipped, so each mission completes once and
			// raises missionProgress once. countPpl adds the ship's ppl_capacity on every trip,
			// countPlace adds 1 and pplToPlace adds ppl_capacity only when the order's
			// destinationID equals targetID, and countTravel adds 1 per trip.
			if(activeMissions[i] != -1 && !list_allMissions[activeMissions[i]].isComplete){
				if(list_allMissions[activeMissions[i]].typeOfmission == global_missionsClass.type.countPpl){
					list_allMissions[activeMissions[i]].count_now += list_ships[shipID].ppl_capacity;
				}
				if(list_allMissions[activeMissions[i]].typeOfmission == global_missionsClass.type.countPlace){
					// orderID is used as a position in list_allOrders, which is the value
					// GenerateOrder returns.
					if(list_allMissions[activeMissions[i]].targetID == list_allOrders[orderID].destinationID){
						list_allMissions[activeMissions[i]].count_now += 1;
					}
				}
				if(list_allMissions[activeMissions[i]].typeOfmission == global_missionsClass.type.pplToPlace){
					if(list_allMissions[activeMissions[i]].targetID == list_allOrders[orderID].destinationID){
						list_allMissions[activeMissions[i]].count_now += list_ships[shipID].ppl_capacity;
					}
				}
				if(list_allMissions[activeMissions[i]].typeOfmission == global_missionsClass.type.countTravel){
					list_allMissions[activeMissions[i]].count_now += 1;
				}
				// Checked after this call's increment, so a countTravel mission with count_task 3
				// and count_now 2 completes on this trip (2 + 1 >= 3).
				if(list_allMissions[activeMissions[i]].count_now >= list_allMissions[activeMissions[i]].count_task){
					missionProgress++;
					list_allMissions[activeMissions[i]].isComplete = true;
				}
			}else{
				continue;
			}
		}
		
		// Sent once after all four slots are processed, to components on this same GameObject.
		base.gameObject.SendMessage("UpdateNotifs");
	}
	
	private enum LoadType{
		loadBerths,
		loadShips,
		loadBusses,
		loadBerthsXML
	}
	
	private enum SaveType{
		saveBerths,
		saveShips,
		saveTransport
	}

	void Update () {
	}
	
	/// <summary>
	/// Raises the displayed build price by 50 and writes it to the first tk2dTextMesh under
	/// createNewBerthRender; GetBerthCost computes its prices separately and does not read
	/// berthCost.
	/// </summary>
	public void ChangeBerthCost(){
		berthCost +=50;
		tk2dTextMesh tmp_berthText = createNewBerthRender.GetComponentInChildren<tk2dTextMesh>();
		tmp_berthText.text = berthCost.ToString();
	}

	// Function for change level exp comes here.
	public void CalculateLevel(int exp){
		// res_exp is the running total across all levels, while tmp_expMax is the amount inside
		// the current level. At most one level is gained per call, even when exp passes several
		// thresholds.
		res_exp += exp;
		Debug.LogWarning("EXP is "+res_exp.ToString());
		
		Debug.LogWarning("levelMax is "+levelMax.ToString());
		tmp_expMax += exp;
		Debug.LogWarning("TMPEXP is "+tmp_expMax.ToString());
		if(tmp_expMax >= levelMax){
			res_level++;
			gui_message_hendler tutScimp = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();
			tutScimp.SendMessage("ShowLevelUpWindow");
			int filledMax = levelMax;
			levelMax = SetMaxXP(res_level);
			// The leftover is taken from the max of the level just filled. So from 6 exp at level 1,
			// 5 is subtracted and 1 is kept.
			if(tmp_expMax == filledMax){
				tmp_expMax = 0;
			}else if(tmp_expMax > filledMax){
				tmp_expMax -= filledMax;
			}
			levelMove = 0f;
		}
		gui_levelprogress_script val = levelProgress.GetComponent<gui_levelprogress_script>();
		float tmpValue = tmp_expMax / levelMax;
		// Progress is sent as a float fraction; 3 of 7 gives about 0.43.
		val.AddXP((float)tmp_expMax/(float)levelMax);
		// levelMove maps progress onto a 0 to 1.81 range and is reset to 0 on level-up; 3 of 7
		// gives 1.81 * 3 / 7, about 0.78.
		if(levelMove < 1.81f ){
			levelMove = 1.81f * tmp_expMax/levelMax;
		}
	}
	
	// Very crutchy get xp function
	private int SetMaxXP(int tmp_level){
		Debug.LogWarning("Seting lvl "+ tmp_level.ToString());
		// Threshold per level: 0 for level 0, 5, 7 and 9 for levels 1 to 3, and 55 for every other
		// value, negatives included.
		switch(tmp_level){
			case 0:
				return 0;
			case 1:
				return 5;
			case 2:
				return 7;
			case 3:
				return 9;
			default:
				return 55;
		}
	}
	
	public void AddCoins(int coins){
		res_coins += coins;
	}
	
	public void AddJems(int jems){
		res_bux += jems;
	}
	
	public void AddRep(int repCount){
		res_rep += repCount;
	}
	
	// CheckRep function.
	public int CheckRep(){
		return res_rep;
	}
	
	// CheckCoins function.
	public int CheckCoins(){
		return res_coins;
	}
	
	public int CheckJems(){
		return res_bux;
	}
	
	public int GetLevel(){
		return res_level;
	}
	
	// Calculate levels to certain amount of exp.
	private int CalculateAllExp(int level){
		int exp = 0;	
		// Sums thresholds for levels 0 up to res_level minus one; with res_level 3 that is 0 + 5 +
		// 7 = 12.
		for(int i = 0;i < res_level; i++){
			exp += SetMaxXP(i);
		}
		return exp;
	}
	public void AddOil(int tmpOil){
		// Once res_oil reaches max_oil, further amounts are dropped entirely rather than clipped.
		if(res_oil < max_oil){
			res_oil += tmpOil;
		}
	}
	
	public void MaxOil(){
		res_oil = max_oil;
	}
	
	// Check oil function
	public int CheckOil(){
		return res_oil;
	}
	
	public int GetBerthCost(int tmp_type){
		// Price depends on how many berths are owned and on type 0 or 1. With one berth it is 10
		// or 500, and each extra berth up to five adds 5 or 50, so three berths of type 1 cost
		// 600. Zero or more than five berths cost 999; any other type returns -1.
		switch(list_berths.Count){
			case 1:
				if(tmp_type == 0){
					return 10;
				}else if(tmp_type == 1){
					return 500;
				}
				break;
			case 2:
				if(tmp_type == 0){
					return 15;
				}else if(tmp_type == 1){
					return 550;
				}
				break;
			case 3:
				if(tmp_type == 0){
					return 20;
				}else if(tmp_type == 1){
					return 600;
				}
				break;
			case 4:
				if(tmp_type == 0){
					return 25;
				}else if(tmp_type == 1){
					return 650;
				}
				break;
			case 5:
				if(tmp_type == 0){
					return 30;
				}else if(tmp_type == 1){
					return 700;
				}
				break;
			default:
				if(tmp_type == 0){
					return 999;
				}else if(tmp_type == 1){
					return 999;
				}
				break;
		}
		return -1;
	}
	private void OnApplicationPause(bool pauseStatus){
		// Resuming only shows the loading object and syncs when an earlier pause set isLoading;
		// pausing writes the scalar resources and berth count and cost to PlayerPrefs.
		if(!pauseStatus){
			if(isLoading){
				showLoading.SetActive(true);
				SyncProgress();
			}
		}else{
			PlayerPrefs.SetInt("res_level",res_level);
			PlayerPrefs.SetInt("res_exp",res_exp);
			PlayerPrefs.SetInt("res_coins",res_coins);
			PlayerPrefs.SetInt("res_bux",res_bux);
			PlayerPrefs.SetInt("info_lastharborid",lastHarborID);
			PlayerPrefs.SetInt("berth_count",list_berths.Count);
			PlayerPrefs.SetInt("berth_cost",berthCost);
			isLoading = true;
		}
	}
	// Load data.
	private void LoadData(controlScript.LoadType lt){
		switch(lt){
				case LoadType.loadBerths:
					// The four keys are parallel: token pos of each describes the same berth, so
					// each string needs at least as many tokens as myberths. A token that fails to
					// parse gives 0, which selects the first template.
					string tmp_getberth = PlayerPrefs.GetString("myberths");
					string[] tmp_spliter = tmp_getberth.Split(' ');
					string tmp_getshipsinberth = PlayerPrefs.GetString("myshipsinberths");
					string[] tmp_spliterships = tmp_getshipsinberth.Split(' ');
					string tmp_getshipstatus = PlayerPrefs.GetString("myshipsstatus");
					string[] tmp_spliterstatus = tmp_getshipstatus.Split(' ');
					string tmp_getpssinberths = PlayerPrefs.GetString("pplinberths");
					string[] tmp_spliterpss = tmp_getpssinberths.Split(' ');
					int pos = 0;
					foreach(string val in tmp_spliter)
				    {
						int toSet;
						int.TryParse(val, out toSet);
						global_berthClass tmp_tgl = new global_berthClass(list_allberths[toSet]);
						
						// A shipUniqueID of -1 marks an empty berth; SaveData writes -1 for any
						// berth whose ship is absent or not in stock.
						int.TryParse(tmp_spliterships[pos], out tmp_tgl.shipUniqueID);
						//add ship status
						if(tmp_tgl.shipUniqueID == -1){
							tmp_tgl.shipInStock = false;
						}else{
							tmp_tgl.shipInStock = true;
						}
						int tmp_bulevel = -1;
						// Status 0 means in stock, 1 in trip and 2 reward waiting; these only set
						// flags to true, so an id of 7 with status 1 ends with both shipInStock
						// and shipInTrip set.
						int.TryParse(tmp_spliterstatus[pos], out tmp_bulevel);
						if(tmp_bulevel == 0){
							tmp_tgl.shipInStock = true;
						}else if(tmp_bulevel == 1){
							tmp_tgl.shipInTrip = true;
						}else if(tmp_bulevel == 2){
							tmp_tgl.collectReward = true;
						}
						short.TryParse(tmp_spliterpss[pos], out tmp_tgl.ppl_now);
					    list_berths.Add(tmp_tgl);
						pos++;
					}
					break;
				case LoadType.loadShips:
					// Reads the harbor counter under "lastharborID", the key SaveData(saveShips)
					// writes. myships holds template positions in list_allships, and myshipsids
					// holds each ship's harbor id at the same position.
					lastHarborID = PlayerPrefs.GetInt("lastharborID");
					string tmp_getship = PlayerPrefs.GetString("myships");
					string[] tmp_shipspliter = tmp_getship.Split(' ');
					string tmp_getship_ids = PlayerPrefs.GetString("myshipsids");
					string[] tmp_shipspliter_ids = tmp_getship_ids.Split(' ');
					int pos_ship = 0;
					
					foreach(string val in tmp_shipspliter)
				    {
						int toSetShip;
						int.TryParse(val, out toSetShip);
						global_shipsClass tmp_tgl = new global_shipsClass(list_allships[toSetShip]);
						int.TryParse(tmp_shipspliter_ids[pos_ship], out tmp_tgl.harborID);
						list_ships.Add(tmp_tgl);
						pos_ship++;
				    }
					break;
				// loadBerthsXML does nothing, and loadBusses has no case, so passing either leaves
				// all lists unchanged.
				case LoadType.loadBerthsXML:
					break;
			}
	}
	// SaveData function.
	private void SaveData(controlScript.SaveType st){
		switch(st){
				case SaveType.saveBerths:
					string tmp_savelocations;
					// All four arrays are filled by one shared counter, so token n of each saved
					// key describes list_berths[n], the layout loadBerths reads back.
					string[] tmp_listGetName = new string[list_berths.Count];
					
					string tmp_saveshipsinberths;
					string[] tmp_listGetShipInBerth = new string[list_berths.Count];
					
					string tmp_savedata;
					string[] tmp_listGetshipstatus = new string[list_berths.Count];
					
					int tmp_listPssInBerthsSave;
					string[] tmp_listPssInBerths = new string[list_berths.Count];
					tmp_listPssInBerthsSave = 0;
					foreach (global_berthClass ship in list_berths)
					{
						tmp_listGetName[tmp_listPssInBerthsSave] = ship.id.ToString();
						// Only a berth whose ship is present and in stock keeps its id; every
						// other berth is saved as -1.
						if((ship.shipUniqueID != -1) && (ship.shipInStock)){
							tmp_listGetShipInBerth[tmp_listPssInBerthsSave] = ship.shipUniqueID.ToString();
						}else{
							tmp_listGetShipInBerth[tmp_listPssInBerthsSave] = "-1";
						}
						tmp_listPssInBerths[tmp_listPssInBerthsSave] = ship.ppl_now.ToString();
						tmp_listGetshipstatus[tmp_listPssInBerthsSave] = ship.curStatus.ToString();
						tmp_listPssInBerthsSave++;
					}
					
					tmp_savelocations = string.Join(" ",tmp_listGetName);
					PlayerPrefs.SetString("myberths", tmp_savelocations);
	
					
					tmp_saveshipsinberths = string.Join(" ",tmp_listGetShipInBerth);
					
					PlayerPrefs.SetString("myshipsinberths", tmp_saveshipsinberths);
					
					string tmp_savetoPpl = string.Join(" ",tmp_listPssInBerths);
					PlayerPrefs.SetString("pplinberths", tmp_savetoPpl);
					
					tmp_savedata = string.Join(" ",tmp_listGetshipstatus);
					
					PlayerPrefs.SetString("myshipsstatus", tmp_savedata);
					break;
				case SaveType.saveShips:
					string tmp_setShips;
					string[] tmp_listGetshipsTypes = new string[list_ships.Count];
					
					string tmp_setShipsLinks;
					string[] tmp_listGetshipsLinks = new string[list_ships.Count];
					
					int tmp_save_pos;
					tmp_save_pos = 0;
				
					foreach (global_shipsClass val in list_ships)
					{
						// The saved type is what loadShips later uses as a position in
						// list_allships, and the harbor id is saved at the same position.
						tmp_listGetshipsTypes[tmp_save_pos] = val.type.ToString();
						tmp_listGetshipsLinks[tmp_save_pos] = val.harborID.ToString();
						tmp_save_pos++;
					}
					PlayerPrefs.SetInt("lastharborID",lastHarborID);
					tmp_setShips = string.Join(" ",tmp_listGetshipsTypes);
					PlayerPrefs.SetString("myships", tmp_setShips);
					
					tmp_setShipsLinks = string.Join(" ",tmp_listGetshipsLinks);
					PlayerPrefs.SetString("myshipsids", tmp_setShipsLinks);
					break;
			}
	}
	
	void SyncProgress(){
	}
}
