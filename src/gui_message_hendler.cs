/*
 * Drives the game's pop-up windows and acts on their buttons. Each open or show method
 * instantiates a prefab at the "_GUIObject" transform and points its buttons back at this object,
 * or at "_GUIControl", with an int param; the matching close method destroys it. Player choices
 * are written into controlScript (coins, res_bux, ships, berths, busses, trips) and into
 * control_time timers, often as flags such as startTrip or reactivateShip on a berth entry.
 * Multi-step flows keep their choice in private fields between clicks: a question method stores an
 * ID, ConfirmWindow shows a yes/no dialog, and YesButton or NoButton acts on it by type code. Most
 * windows call IncreasePriority on gui_manager when opened and DecreasePriority when closed, and
 * some also turn off camera scrolling while shown.
 */
using UnityEngine;

/// <summary>
/// Holds one prefab field per window and, for most of them, a matching *Render field with the live
/// instance, so that a later close call can destroy or hide exactly that instance.
/// </summary>
public class gui_message_hendler : MonoBehaviour
{
	public GameObject cameraContainer;
	public GameObject harbor;
	public GameObject noMoney;
	public GameObject shop;
	public GameObject orders;
	public GameObject missions;
	public GameObject busses;
	/// <summary>
	/// The bus list is hidden rather than destroyed while a bus confirm dialog is up. NoButton, and
	/// YesButton with type 3, turn it back on; UpdateBusses reads it, so it must still exist at
	/// that point.
	/// </summary>
	private GameObject bussesRender;
	public GameObject areYouSure;
	public GameObject selectBerth;
	/// <summary>
	/// The berth selection list is hidden while the buy or unlock dialog shows. NoButton with type
	/// 5 or 6 shows it again, and BuildBerth destroys it.
	/// </summary>
	private GameObject selBerthRender;
	public GameObject buildingBerth;
	public GameObject deliveringShip;
	public GameObject speedup;
	public GameObject bigDownPlashka;
	/// <summary>
	/// SetPlashkaValues walks the children of this object, so it must be assigned before any ship
	/// is sold, placed in a berth or the harbor menu is opened.
	/// </summary>
	public GameObject bigDownPlashkaRender;
	public GameObject levelUp;
	private GameObject levelUpRender;
	[SerializeField]
	private GameObject confirmTrip;
	[SerializeField]
	private GameObject confirmTripCargo;
	private GameObject confirmTripRender;
	[SerializeField]
	private GameObject map;
	[SerializeField]
	private GameObject cargoMap;
	private GameObject mapRender;
	[SerializeField]
	private GameObject selCargo;
	private GameObject selCargoRender;
	[SerializeField]
	private GameObject orderCargo;
	private GameObject orderCargoRender;
	[SerializeField]
	private GameObject rateGame;
	private GameObject rateGameRender;
	[SerializeField]
	private GameObject needOil;
	private GameObject needOilRender;
	[SerializeField]
	private GameObject storageWindow;
	private GameObject storageWindowRender;
	private GameObject noMoneyRender;
	[SerializeField]
	private GameObject speedUp;
	private GameObject speedUpRender;
	[SerializeField]
	private GameObject newberthDialog;
	private GameObject newberthDialogRender;
	[SerializeField]
	private GameObject tripUpgraded;
	private GameObject tripUpgradedRender;
	private GameObject missionsRender;
	[SerializeField]
	private GameObject workshop;
	private GameObject workshopRender;
	[SerializeField]
	private GameObject storageUpgrade;
	private GameObject storageUpgradeRender;
	[SerializeField]
	private GameObject action_jems;
	private GameObject action_jemsRender;

	[SerializeField]
	private GameObject orderPpl;
	private GameObject orderPplRender;

	/// <summary>
	/// Berth index chosen in AddShipFromBerth, kept until the player picks a ship and
	/// SetShipToBerth writes that ship into this berth.
	/// </summary>
	public int harbor_berthID = -1;
	[SerializeField]
	private int orders_berthID = -1;
	/// <summary>
	/// Ship index stored by SellShip and used by YesButton with type 1 after the player confirms.
	/// </summary>
	private int selling_shipID = -1;
	[SerializeField]
	private int tmp_order_id = -1;

	/// <summary>
	/// Coin price of a pending berth purchase, with -1 meaning nothing is pending. BerthBuyQuestion
	/// sets it, and BuildBerth spends it and resets it.
	/// </summary>
	private int tmp_berthCost = -1;
	/// <summary>
	/// Gem part of a pending berth purchase. It stays -1 for coin-only berths, so BuildBerth skips
	/// the AddJems call.
	/// </summary>
	private int tmp_berthPremiumCost = -1;

	/// <summary>
	/// Set by ConfirmCargoTrip so that the next ConfirmTrip uses the cargo prefab; ConfirmTrip
	/// clears it straight after the prefab is chosen.
	/// </summary>
	private bool isCargoTrip;
	[SerializeField]
	private int cargoBerthID = -1;
	[SerializeField]
	private int cargoOrderID = -1;

	/// <summary>
	/// Cached "_GUIObject". Every window method looks it up only while the cache is null and then
	/// places its prefab relative to that object's position.
	/// </summary>
	private GameObject tmpTr;

	private controlScript cS;
	private control_time cT;
	private gui_manager gM;

	/// <summary>
	/// Bus ID from BusBuyQuestion or BusUnlockQuestion. It is 1-based: YesButton indexes
	/// list_allBusses with tmp_busID-1.
	/// </summary>
	private int tmp_busID;
	/// <summary>
	/// Timer ID passed to SpeedUp. The value 200 marks the berth construction timer; other values
	/// are taken as 300 plus a berth index.
	/// </summary>
	private int tmp_timerID;
	private int tmp_berthID;

	/// <summary>
	/// Read from outside through CheckAction. OpenAction sets it and CloseAction clears it.
	/// </summary>
	private bool isActionOpened;

	/// <summary>
	/// Both controller components are found by object name, so "_Control" and "GUIControl" must
	/// exist before any window message arrives.
	/// </summary>
	private void Start()
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		cT = GameObject.Find("_Control").GetComponent<control_time>();
		gM = GameObject.Find("GUIControl").GetComponent<gui_manager>();
	}

	/// <summary>
	/// Builds the yes/no dialog. The text child gets the question for the type code, and both
	/// buttons carry that code as their param, so YesButton and NoButton can tell what is being
	/// confirmed.
	/// </summary>
	private void ConfirmWindow(int type)
	{
		// finding tmpTr //////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");

		}
		////////////////////////////////////

		GameObject tmp = Instantiate (areYouSure, tmpTr.transform.position, Quaternion.identity) as GameObject;
		tmp.transform.parent = tmpTr.transform;

		// GetComponentsInChildren<Transform> includes the dialog's own root, so the name checks
		// below also test the root.
		Component[] list = tmp.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "text")
			{
				tk2dTextMesh text = c.GetComponent<tk2dTextMesh>();
				// Codes: 1 sell ship, 2 buy bus, 3 unlock bus, 4 speed up a berth timer, 5 buy
				// berth, 6 unlock berth, 7 speed up berth construction. Any other value leaves the
				// prefab's own text.
				if(type == 1)
				{
					text.text = "wanna sell ship";
				}
				else if (type == 2)
				{
					text.text = "wanna buy bus";
				}
				else if (type == 3)
				{
					text.text = "wanna unlock bus";
				}
				else if (type == 4)
				{
					text.text = "wanna speed up";
				}
				else if (type == 5)
				{
					text.text = "wanna buy berth";
				}
				else if (type == 6)
				{
					text.text = "wanna unlock berth";
				}
				else if (type == 7)
				{
					text.text = "speedup berth";
				}
			}
			// Both buttons target "_GUIControl", not this object, and get the same param, so
			// either answer receives the type code.
			if(c.gameObject.name=="yes_button")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = GameObject.Find("_GUIControl");
				t.param = type;
			}
			if(c.gameObject.name=="no_button")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = GameObject.Find("_GUIControl");
				t.param = type;
			}
		}
	}

	/// <summary>
	/// Acts on the dialog from ConfirmWindow. The dialog is found by its clone name and destroyed
	/// first, so only one such dialog is expected at a time.
	/// </summary>
	private void YesButton(int type)
	{
		Debug.Log("Yes button pressed "+type);
		GameObject tmp = GameObject.Find("gui_areyousure(Clone)");
		Destroy(tmp);
		if(type==1)
		{
			Debug.Log("code for selling ship "+selling_shipID);

			// Selling pays a flat 500 coins and clears the link on both sides. The berth is taken
			// from cS.activeBerth and the ship from selling_shipID; SetPlashkaValues then redraws
			// the menu so its sell and remove buttons turn off.
			cS.AddCoins(500);
			cS.list_ships[selling_shipID].inBerth = false;
			cS.list_berths[cS.activeBerth].shipUniqueID = -1;
			cS.list_berths[cS.activeBerth].shipInStock = false;
			cS.list_ships[selling_shipID].currentBerth = -1;

			SetPlashkaValues();
		}
		else if (type==2)
		{
			Debug.LogWarning("BUY IT");
			// Bus prices: a buy_premium other than -1 means the bus costs gems from res_bux;
			// otherwise buy_coins is charged through AddCoins.
			int tmp_prem = cS.list_allBusses[tmp_busID-1].buy_premium;
			int tmp_coins = cS.list_allBusses[tmp_busID-1].buy_coins;


			if(tmp_prem!=-1)
			{
				if(cS.res_bux>= tmp_prem)
				{
					cS.res_bux-=tmp_prem;
					cS.list_allBusses[tmp_busID-1].unlocked=true;
					SwitchBusMain(tmp_busID);
				}
				else
				{
					// When gems run short the purchase is dropped and the no-money window is shown
					// instead.
					ShowJemsShop(0);
				}
			}
			else
			{
				if(cS.CheckCoins() >= tmp_coins)
				{
					cS.AddCoins(-tmp_coins);
					cS.list_allBusses[tmp_busID-1].unlocked=true;
					SwitchBusMain(tmp_busID);
				}
				else
				{

				}
			}
		}
		else if (type==3)
		{
			// Unlock price is 5 gems per level the player is short. For example, a bus level 7
			// with res_level 4 costs (7-4)*5 = 15.
			int tmp_prem = (cS.list_allBusses[tmp_busID-1].level - cS.res_level ) * 5;
			if(cS.res_bux >= tmp_prem)
			{
				cS.res_bux-=tmp_prem;
				cS.list_allBusses[tmp_busID-1].unlocked = true;
				// The list is shown again before UpdateBusses, which reads its
				// gui_busses_scroll_control to refresh the buttons for tmp_busID.
				bussesRender.SetActive(true);
				UpdateBusses();
			}
			else
			{
				ShowJemsShop(0);
			}
		}
		else if (type == 4 || type == 7)
		{
			// Cost comes from the seconds still left on the timer stored by SpeedUp, through
			// GetSpeedUpCost.
			int secsLeft = cT.GetTimerValue(tmp_timerID);
			int cost = GetSpeedUpCost(secsLeft);
			
			Debug.LogWarning("C.O.S.T. is "+ cost);
			
			if(cS.res_bux>=cost)
			{
				cS.res_bux-=cost;

				if(type==4)
				{
					// Berth timers use ID 300 + berth index, so timer 302 flags list_berths[2];
					// the berth itself reacts to util_speedup.
					cS.list_berths[tmp_timerID-300].util_speedup = true;
				}
				else if (type==7)
				{
					// Construction speed-up removes timer 200 by hand and then completes the
					// berth_building instance that BuildBerth spawned.
					cT.RemoveTimerByID(200);
					GameObject.Find("berth_building(Clone)").GetComponent<berth_building>().FinishBuilding();
				}

				// Pairs with IncreasePriority in SpeedUp, on both the paid and the unpaid path.
				gM.DecreasePriority();
			}
			else
			{
				gM.DecreasePriority();
				ShowJemsShop(0);
			}
		}
		else if (type == 5)
		{
			// Berth purchase goes straight to BuildBerth, which charges the prices
			// BerthBuyQuestion stored.
			BuildBerth(tmp_berthID);
		}
		else if (type == 6)
		{

		}
	}

	/// <summary>
	/// Closes the dialog and restores whatever the matching question hid or raised: priority for
	/// type 4, the bus list for 2 and 3, and the berth list for 5 and 6.
	/// </summary>
	private void NoButton(int type)
	{
		Debug.Log("Noooooooo!!!");
		GameObject tmp = GameObject.Find("gui_areyousure(Clone)");
		Destroy(tmp);

		if(type==4)
		{
			gM.DecreasePriority();
		}

		if(type==2 || type ==3)
		{
			bussesRender.SetActive(true);
		}

		if(type==6 || type == 5)
		{
			selBerthRender.SetActive(true);
		}
	}

	#region Berths

	/// <summary>
	/// Opens the new-berth dialog and hides the create-berth object until the dialog is closed or
	/// confirmed. Both buttons target this object with param 0.
	/// </summary>
	private void CreateBerthDialog()
	{
		gM.IncreasePriority();
		cS.createNewBerthRender.SetActive(false);
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		// Sets z to 0 and shifts x left by 0.2 from the GUI anchor, putting the dialog in front of
		// the scene.
		pos.z=0;
		pos.x -=0.2f;

		newberthDialogRender = Instantiate(newberthDialog, pos, Quaternion.identity) as GameObject;
		newberthDialogRender.transform.parent = tmpTr.transform;

		Component[] list = newberthDialogRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name=="build")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = gameObject;
				t.param = 0;
			}
			else if (c.gameObject.name == "close")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = gameObject;
				t.param = 0;
			}
			else if (c.gameObject.name=="repCount")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				// GetBerthCost(0) fills the coin price and GetBerthCost(1) the gold price.
				t.text = cS.GetBerthCost(0).ToString();
			}
			else if (c.gameObject.name=="goldCount")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				t.text = cS.GetBerthCost(1).ToString();
			}
			else if (c.gameObject.name=="repOK")
			{
				if(cS.CheckCoins() >= cS.GetBerthCost(0))
				{

				}
				else
				{

				}
			}
		}
	}

	/// <summary>
	/// Undoes CreateBerthDialog: lowers priority, removes the dialog and shows the create-berth
	/// object again.
	/// </summary>
	private void CloseBerthDialog()
	{
		gM.DecreasePriority();
		Destroy (newberthDialogRender);
		cS.createNewBerthRender.SetActive(true);
	}

	/// <summary>
	/// Moves from the dialog to the berth selection list. Priority raised by CreateBerthDialog
	/// stays raised until BuildBerth lowers it.
	/// </summary>
	private void CreateNewBerth()
	{
		cS.createNewBerthRender.SetActive(true);
		Destroy (newberthDialogRender);
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z=0;
		pos.x -=4.2f;
		
		selBerthRender = Instantiate(selectBerth, pos, Quaternion.identity) as GameObject;
		selBerthRender.transform.parent = tmpTr.transform;
	}

	/// <summary>
	/// Starts construction. Timer 200 is created, the chosen type is recorded, the construction
	/// object is placed one slot past the existing berths, the stored prices are charged and reset,
	/// and a speed-up button is linked to timer 200.
	/// </summary>
	private void BuildBerth(int a)
	{
		gM.DecreasePriority();
		Destroy (selBerthRender);
		Debug.Log("Start timer by system time");
		int time = 1;
		time = 25;
		cT.CreateGlobalTimer(200,time);
		cS.buildingBerthType = a;

		// Berths are 11.36 units apart along x. With 2 berths the new site sits at x = -0.5 +
		// 22.72 = 22.22.
		GameObject tmp = Instantiate (buildingBerth, new Vector3(-0.5f+11.36f*cS.list_berths.Count,-3.29f,18.69f), Quaternion.identity) as GameObject;

		// The premium is charged only when BerthBuyQuestion stored one; the coin part is always
		// charged.
		if(tmp_berthPremiumCost!=-1)
		{
			cS.AddJems(-tmp_berthPremiumCost);
		}
		cS.AddCoins(-tmp_berthCost);

		// ChangeBerthCost runs after both charges, so this purchase used the old base cost.
		cS.ChangeBerthCost();
		// Resetting to -1 keeps a later purchase from reusing these prices.
		tmp_berthCost = -1;
		tmp_berthPremiumCost = -1;

		cS.createNewBerthRender.SetActive(false);

		// The speed-up button is parented to the construction object, so it goes away with it. Its
		// x uses the same 11.36 spacing, with an offset of 5.
		speedUpRender = Instantiate(speedUp, new Vector3(5+11.36f*cS.list_berths.Count,1.29f,-18.69f), Quaternion.identity) as GameObject;
		speedUpRender.transform.parent=tmp.transform;
		tk2dButtonParam t = speedUpRender.GetComponent<tk2dButtonParam>();
		t.targetObject = gameObject;
		// Param 200 and linkedTimer 200 both refer to the timer created above.
		t.param = 200;
		gui_speedup_control g = speedUpRender.GetComponent<gui_speedup_control>();
		g.linkedTimer = 200;
		g.SetSkipValue();
	}

	/// <summary>
	/// Looks up the berth's price and either asks for confirmation or sends the player to the
	/// no-money window.
	/// </summary>
	private void BerthBuyQuestion(int berthID)
	{
		tmp_berthID = berthID;
		selBerthRender.SetActive(false);
		//must check berth with id berthID
		int a = -1;
		// The loop keeps the last entry whose id equals berthID; the result is its index in
		// list_allberths.
		for(int i = 0; i<cS.list_allberths.Count; i++)
		{
			if(cS.list_allberths[i].id == berthID)
			{
				a = i;
			}
		}
		// A coin price other than -1 is added to the running base berthCost. For example,
		// berthCost 1000 and buy_coins 250 give 1250, which is stored for BuildBerth.
		if(cS.list_allberths[a].buy_coins!=-1)
		{
			int tmp = cS.berthCost + cS.list_allberths[a].buy_coins;
			tmp_berthCost = tmp;
			if(cS.CheckCoins() >= tmp)
			{
				ConfirmWindow(5);
			}
			else
			{
				CloseBerths();
				ShowJemsShop(0);
			}
		}
		else if (cS.list_allberths[a].buy_premium != -1)
		{
			// Gem-priced berths still pay the base berthCost in coins; only the gem amount is
			// checked here before the dialog opens.
			if(cS.CheckJems() >= cS.list_allberths[a].buy_premium)
			{
				int tmp = cS.berthCost;
				tmp_berthCost = tmp;
				tmp_berthPremiumCost = cS.list_allberths[a].buy_premium;
				ConfirmWindow(5);
			}
			else
			{

			}
		}
	}

	/// <summary>
	/// Hides the berth list and asks with code 6. YesButton takes no action for that code.
	/// </summary>
	private void BerthUnlockQuestion(int berthID)
	{
		Debug.Log("Trying to unlock berth");
		selBerthRender.SetActive(false);
		ConfirmWindow(6);
	}

	/// <summary>
	/// Finds the berth list by clone name rather than through selBerthRender.
	/// </summary>
	private void CloseBerths()
	{
		gM.DecreasePriority();
		Debug.Log("log: Berth select is closed");
		GameObject tmp = GameObject.Find("gui_berths_scroll_control(Clone)");
		Destroy(tmp);
	}




	/// <summary>
	/// Enables gui_switch_panels to bring up the berth menu and sets harborMenu. SetShipToBerth
	/// checks that flag to decide between refreshing the menu and closing the harbor list.
	/// </summary>
	private void ChangePlashka(int a)
	{
		gui_switch_panels s = GetComponent<gui_switch_panels>();
		s.enabled = true;
		SetPlashkaValues();
		cS.harborMenu = true;
	}

	/// <summary>
	/// Rewires the berth menu for cS.activeBerth. The back and upgrade buttons get messageName
	/// values that are names of methods here. The sell and remove buttons get the berth's
	/// shipUniqueID as param while a ship is docked; otherwise they are tinted (1, 0.5, 0.5) and
	/// disabled.
	/// </summary>
	private void SetPlashkaValues()
	{

		int a = cS.activeBerth;
		Debug.Log("Current berth is "+a);
		Component[] list = bigDownPlashkaRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "big_down_back")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = gameObject;
				t.param = 0;
				t.messageName = "CloseBerthMenu";
			}
			else if (c.gameObject.name == "big_down_upgrade")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = gameObject;
				t.param = 0;
				t.messageName = "CreateNewBerth";

			}
			else if (c.gameObject.name == "big_down_button_sell")
			{
				// list_berths is indexed with a before the -1 check inside, so activeBerth must
				// already be a valid index here.
				if(cS.list_berths[a].shipInStock == true)
				{
					tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
					t.targetObject = gameObject;
					if(a==-1)
					{Debug.LogWarning("Berth number is -1");}
					else
					{t.param = cS.list_berths[a].shipUniqueID;}
					// The white colour is restored only when the button was disabled before, so an
					// enabled button keeps its current look.
					if(!c.GetComponent<tk2dButtonParam>().enabled)
					{
						c.GetComponent<tk2dButtonParam>().enabled = true;
						tk2dSprite sprite = c.GetComponent<tk2dSprite>();
						sprite.color = new Color(1,1,1);
						tk2dTextMesh mesh = c.GetComponentInChildren<tk2dTextMesh>();
						mesh.color = new Color(1,1,1);
					}
				}
				else
				{
					tk2dSprite sprite = c.GetComponent<tk2dSprite>();
					sprite.color = new Color(1,0.5f,0.5f);
					tk2dTextMesh mesh = c.GetComponentInChildren<tk2dTextMesh>();
					mesh.color = new Color(1,0.5f,0.5f);
					c.GetComponent<tk2dButtonParam>().enabled = false;
				}
			}
			else if (c.gameObject.name == "big_down_button_remove")
			{
				if(cS.list_berths[a].shipInStock == true)
				{
					tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
					t.targetObject = gameObject;
					if(a==-1)
					{Debug.LogWarning("Berth number is -1");}
					else
					{t.param = cS.list_berths[a].shipUniqueID;}
					if(!c.GetComponent<tk2dButtonParam>().enabled)
					{
						c.GetComponent<tk2dButtonParam>().enabled = true;
						tk2dSprite sprite = c.GetComponent<tk2dSprite>();
						sprite.color = new Color(1,1,1);
						tk2dTextMesh mesh = c.GetComponentInChildren<tk2dTextMesh>();
						mesh.color = new Color(1,1,1);
					}
				}
				else
				{
					tk2dSprite sprite = c.GetComponent<tk2dSprite>();
					sprite.color = new Color(1,0.5f,0.5f);
					tk2dTextMesh mesh = c.GetComponentInChildren<tk2dTextMesh>();
					mesh.color = new Color(1,0.5f,0.5f);
					c.GetComponent<tk2dButtonParam>().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Sets goBack on gui_switch_panels to leave the berth menu and clears harborMenu.
	/// </summary>
	private void CloseBerthMenu()
	{
		gui_switch_panels s = GetComponent<gui_switch_panels>();
		s.goBack = true;
		cS.harborMenu = false;
	}

	#endregion

	/// <summary>
	/// The param is a timer ID. ID 200 is the berth construction timer and maps to dialog code 7;
	/// any other ID maps to code 4. Priority raised here is lowered by YesButton or, for code 4, by
	/// NoButton.
	/// </summary>
	private void SpeedUp(int type)
	{
		gM.IncreasePriority();
		tmp_timerID = type;
		if(type!=200)
		{
			ConfirmWindow(4);
		}
		else
		{
			ConfirmWindow(7);
		}

	}

	#region Harbor Messages

	/// <summary>
	/// Flips tmp_harbor_generate on or off on each call.
	/// </summary>
	private void AddShipToBerth()
	{
		tmp_harbor_generate h = GetComponent<tmp_harbor_generate>();

		if(h.enabled != true)
		{
			h.enabled =true;
		}
		else
		{
			h.enabled =false;
		}
	}

	/// <summary>
	/// Opens the harbor ship list for a berth slot and remembers the slot for SetShipToBerth.
	/// </summary>
	private void AddShipFromBerth(int slot)
	{
		Debug.Log("BITTER");
		gM.IncreasePriority();

		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;


		// Shifts the list 5 units along z and 4 units left of the GUI anchor.
		a.z+=5;
		a.x -=4;

		GameObject tmp = Instantiate(harbor, a, Quaternion.identity) as GameObject;
		tmp.transform.parent = tmpTr.transform;
		
		harbor_berthID = slot;
	}

	/// <summary>
	/// Docks ship list_ships[slot] at harbor_berthID. The berth stores the ship's harborID and the
	/// ship stores the berth index.
	/// </summary>
	private void SetShipToBerth(int slot)
	{
		///////////////////////////////////			
		cS.list_berths[harbor_berthID].shipUniqueID = cS.list_ships[slot].harborID;
		
		cS.list_berths[harbor_berthID].shipInStock = true;
		///////////////////////////////////
		
		
		///////////////////////////////////			
		cS.list_ships[slot].inBerth=true;
		cS.list_ships[slot].currentBerth = harbor_berthID;

		// From the berth menu the menu is redrawn and the harbor list stays open; otherwise the
		// list closes.
		if (cS.harborMenu)
		{
		SetPlashkaValues();
		}
		else
		{
			CloseHarbor(0);
		}
	}

	/// <summary>
	/// Frees the ship's berth and sets util_removeShip on it, then closes the list.
	/// </summary>
	private void UnloadShip(int harbID)
	{
		Debug.Log("Ship has been removed from berth"+harbor_berthID);
		cS.list_ships[harbID].inBerth = false;
		cS.list_berths[cS.list_ships[harbID].currentBerth].shipUniqueID = -1;
		cS.list_berths[cS.list_ships[harbID].currentBerth].shipInStock = false;

		cS.list_berths[cS.list_ships[harbID].currentBerth].util_removeShip = true;
		// currentBerth is cleared last because the three lines above index list_berths with it.
		cS.list_ships[harbID].currentBerth = -1;

		CloseHarbor(0);
	}

	/// <summary>
	/// The dialog opens before the harbor list closes; CloseHarbor lowers priority on the way out.
	/// </summary>
	private void SellShip(int shipUniqueID)
	{
		selling_shipID = shipUniqueID;

		ConfirmWindow(1);
		CloseHarbor(0);
	}

	/// <summary>
	/// Finds the list by clone name and destroys it, lowering the priority raised in
	/// AddShipFromBerth.
	/// </summary>
	private void CloseHarbor(int a)
	{
		gM.DecreasePriority();
		GameObject tmp = GameObject.Find("gui_harbor_scroll_generate(Clone)");
		Destroy(tmp);
	}

	#endregion

	#region Orders Messages

	/// <summary>
	/// Opens the map and locks camera scrolling. The param a is the berth; -1 adds a switch button
	/// wired back to this object.
	/// </summary>
	private void OpenMap(int a)
	{
		gM.IncreasePriority();
		BlockCamera(true);
		orders_berthID = a;
		///////////////////////////
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 b = tmpTr.transform.position;
		// Moves the map 2 units along z and 0.75 units down from the anchor.
		b.z+=2;
		b.y-=0.75f;
		mapRender = Instantiate(map, b, Quaternion.identity) as GameObject;

		if(a==-1)
		{
			map_control m = mapRender.GetComponent<map_control>();
			m.ShowSwitchButton(gameObject);
		}

	}

	/// <summary>
	/// Same layout as OpenMap with the cargo map prefab. It also records the berth as cargoBerthID
	/// for SelectCargo and CargoComplecting.
	/// </summary>
	private void OpenCargoMap(int a)
	{
		gM.IncreasePriority();
		BlockCamera(true);
		cargoBerthID = a;
		orders_berthID = a;
		///////////////////////////
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 b = tmpTr.transform.position;
		b.z+=2;
		b.y-=0.75f;
		mapRender = Instantiate(cargoMap, b, Quaternion.identity) as GameObject;
		
		if(a==-1)
		{
			map_control m = mapRender.GetComponent<map_control>();
			m.ShowSwitchButton(gameObject);
		}
	}

	private void CloseMap()
	{
		gM.DecreasePriority();
		BlockCamera(false);
		Destroy(mapRender);
	}

	/// <summary>
	/// Closes first so priority and the camera lock stay paired, then reopens the other map with
	/// berth -1. Type 0 leads to the cargo map, any other type to the people map.
	/// </summary>
	private void SwitchMap(int tmp_type)
	{
		if(tmp_type == 0)
		{
			CloseMap();
			OpenCargoMap(-1);
		}
		else
		{
			CloseMap();
			OpenMap(-1);
		}

	}

	/// <summary>
	/// Marks the next ConfirmTrip as a cargo trip and remembers the usersTrips value; a is also
	/// used as the index into list_allTrips below.
	/// </summary>
	private void ConfirmCargoTrip(int a)
	{
		isCargoTrip = true;
		tmp_order_id = cS.usersTrips[a];
		ConfirmTrip(a);
	}

	/// <summary>
	/// Fills the trip card for trip index a, choosing the cargo or people prefab. Names, rewards,
	/// time, icon and rep count come from list_allTrips[a]; the start button carries a as param.
	/// </summary>
	private void ConfirmTrip(int a)
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 b = tmpTr.transform.position;
		b.z+=2;

		int totalCargoType = -1;
		// Holds up to three per-slot cargo counts, matching the checks below for more than 0, 1
		// and 2 cargo types.
		int[] cargoCount = new int[3];
		if(isCargoTrip)
		{
			confirmTripRender = Instantiate(confirmTripCargo, b, Quaternion.identity) as GameObject;
			// Cleared right after the prefab is chosen, so the isCargoTrip checks in the child
			// loop below are true for both prefabs.
			isCargoTrip = false;

			/////
			for(int j=0;j<cS.list_cargoUpgrades.Count; j++)
			{
				// Matches the cargo upgrade whose slot ID equals the user's trip value; if several
				// match, the last one wins.
				if(cS.list_cargoUpgrades[j].GetSlotID()==cS.usersTrips[a])
				{
					totalCargoType = cS.list_cargoUpgrades[j].GetTotalCargoTypes();
					if(totalCargoType>0)
					{
						cargoCount[0] = cS.list_cargoUpgrades[j].GetTmpItemCount(0);
					}
					if(totalCargoType>1)
					{
						cargoCount[1] = cS.list_cargoUpgrades[j].GetTmpItemCount(1);
					}
					if(totalCargoType>2)
					{
						cargoCount[2] = cS.list_cargoUpgrades[j].GetTmpItemCount(2);
					}
				}
			}
			// totalCargoType stays -1 when no upgrade matched, and then the cargo panel is left
			// unfilled.
			if(totalCargoType!=-1)
			{
				gui_select_cargo_control s = confirmTripRender.GetComponent<gui_select_cargo_control>();
				s.ShowCargo(totalCargoType);
				for(int j=0; j<totalCargoType; j++)
				{
					s.SetCargoCount(j,cargoCount[j]);
				}
			}
		}
		else
		{
			confirmTripRender = Instantiate(confirmTrip, b, Quaternion.identity) as GameObject;
		}
		
		Component[] list = confirmTripRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "name")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				t.text = cS.list_allTrips[a].GetName();
			}
			else if (c.gameObject.name == "gold")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				t.text = cS.list_allTrips[a].GetGoldReward().ToString();
			}
			else if (c.gameObject.name == "xp")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				t.text = cS.list_allTrips[a].GetXpReward().ToString();
			}
			else if (c.gameObject.name == "time")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				t.text = cS.list_allTrips[a].GetTripTime().ToString();
			}
			else if (c.gameObject.name == "trip_icon")
			{
				tk2dSprite s = c.GetComponent<tk2dSprite>();
				s.SetSprite(cS.list_allTrips[a].GetIcon());
			}
			else if (c.gameObject.name == "start_button")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				// With no berth, such as after SwitchMap, the start button is faded to alpha 0.5
				// and its component disabled, so the card can only be viewed.
				if(orders_berthID==-1)
				{
					tk2dSprite s = c.GetComponent<tk2dSprite>();
					s.color = new Color (1,1,1, 0.5f);
					t.enabled = false;
				}
				else
				{
				t.targetObject = gameObject;
				t.param = a;
				}
			}
			else if (c.gameObject.name == "close")
			{
				tk2dButtonParam t = c.GetComponent<tk2dButtonParam>();
				t.targetObject = gameObject;
			}
			//////////
			else if (c.gameObject.name == "ppl_count")
			{
				if(!isCargoTrip)
				{
					tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
					// People left is max minus current for state slot 0. For example, maxState 20
					// and currentState 12 show 8.
					int tmp = cS.list_upgrades[a].maxState[0] - cS.list_upgrades[a].currentState[0];
					t.text = tmp.ToString();
				}
			}
			else if (c.gameObject.name == "cargo_icon")
			{
				if(!isCargoTrip)
				{
					tk2dSprite s = c.GetComponent<tk2dSprite>();
					s.SetSprite(SetCargoIcon(a,0));
				}
			}
			else if (c.gameObject.name == "cargo_icon2")
			{
				if(!isCargoTrip)
				{
					tk2dSprite s = c.GetComponent<tk2dSprite>();
					s.SetSprite(SetCargoIcon(a,1));
				}
			}
			else if (c.gameObject.name == "cargo_icon3")
			{
				if(!isCargoTrip)
				{
					tk2dSprite s = c.GetComponent<tk2dSprite>();
					s.SetSprite(SetCargoIcon(a,2));
				}
			}
			//////////
			else if (c.gameObject.name == "repCount")
			{
				tk2dTextMesh t = c.GetComponent<tk2dTextMesh>();
				// The rep count is taken for the trip's current building level.
				int tmp = cS.list_allTrips[a].GetRepCount(cS.list_allTrips[a].GetBuildingLevel());
				t.text = tmp.ToString();
			}
		}
	}

	/// <summary>
	/// Returns the item icon for a slot of the first cargo upgrade that matches the user's trip.
	/// When none matches, a fixed sprite name is used.
	/// </summary>
	private string SetCargoIcon(int tmp_tripID, int tmp_slotID)
	{
		for(int i=0; i<cS.list_cargoUpgrades.Count; i++)
		{
			if(cS.list_cargoUpgrades[i].GetSlotID() == cS.usersTrips[tmp_tripID])
			{
				return cS.list_cargoUpgrades[i].GetIemIcon(tmp_slotID); 
			}
		}
		return "box_108_8";
	}

	private void CloseTrip()
	{
		gM.DecreasePriority();
		Destroy(confirmTripRender);
	}

	/// <summary>
	/// Shows the trip-upgraded popup. Its icon type goes to gui_trip_upgraded_control, and the trip
	/// picture comes from GetTripSprite.
	/// </summary>
	public void ShowTripUpgradeWindow(int tmp_trip_id, int type)
	{
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z+=2;

		tripUpgradedRender = Instantiate(tripUpgraded, pos, Quaternion.identity) as GameObject;
		gui_trip_upgraded_control g = tripUpgradedRender.GetComponent<gui_trip_upgraded_control>();
		g.SetIcon(type);

		Component[] list = tripUpgradedRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "trip_icon")
			{
				tk2dSprite s = c.GetComponent<tk2dSprite>();
				s.SetSprite(GetTripSprite(tmp_trip_id));
			}

		}

	}

	/// <summary>
	/// Maps known trip IDs to sprite names; any other ID gets the default sprite.
	/// </summary>
	private string GetTripSprite(int tmp_id)
	{
		switch(tmp_id)
		{
		case 0:
			return "00market_large01";
		case 1:
			return "01_zoo_large_01";
		case 2:
			return "02_airport_01";
		case 3:
			return "03_beach_01";
		case 4:
			return "04_casino_01";
		case 100:
			return "100_farm_01";
		case 101:
			return "101_corporation_01";
		default:
			return "04_casino_03";
		}
	}
	
	/// <summary>
	/// Opens the cargo order window 3 units left of the anchor and wires its Cargo_Item and close
	/// buttons to this object.
	/// </summary>
	private void SelectNewCargo()
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.x-=3;
		pos.z+=2;

		orderCargoRender = Instantiate(orderCargo, pos, Quaternion.identity) as GameObject;

		Component[] list = orderCargoRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "Cargo_Item" || c.gameObject.name == "close")
			{
				tk2dButtonParam p =c.GetComponent<tk2dButtonParam>();
				p.targetObject = gameObject;
			}
		}

	}

	/// <summary>
	/// Closes both order windows together, whichever of them was opened.
	/// </summary>
	private void CloseNewCargo()
	{
		gM.DecreasePriority();
		Destroy(orderCargoRender);
		Destroy(orderPplRender);
	}
	/// <summary>
	/// Final step of the cargo flow. It closes the cargo picker and the map, then gives the berth
	/// from OpenCargoMap the trip chosen in SelectCargo and the total cargo, and sets
	/// startCargoTrip for the berth to pick up.
	/// </summary>
	public void CargoComplecting(int tmp_totalCargo)
	{
		CloseSelectCargo();
		CloseMap();
		
		cS.list_berths[cargoBerthID].selectedOrder = cS.usersTrips[cargoOrderID];
		cS.list_berths[cargoBerthID].totalCargo = tmp_totalCargo;
		cS.list_berths[cargoBerthID].startCargoTrip  = true;
	}
	
	/// <summary>
	/// Sets startNewCargoTrip with the order on the berth from the last map or orders call, then
	/// closes the map and the order windows.
	/// </summary>
	private void StartNewCargoTrip(int orderID)
	{
		cS.list_berths[orders_berthID].selectedOrder = orderID;
		
		cS.list_berths[orders_berthID].startNewCargoTrip=true;
		CloseMap();
		CloseNewCargo();
	}

	/// <summary>
	/// The people order prefab is itself the button, so its own tk2dButtonParam is pointed here.
	/// </summary>
	private void SelectNewPpl()
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.x-=3;
		pos.z+=2;

		orderPplRender = Instantiate(orderPpl, pos, Quaternion.identity) as GameObject;
		orderPplRender.GetComponent<tk2dButtonParam>().targetObject = gameObject;
	}

	/// <summary>
	/// Wires the close and getOil buttons to this object. AddOil and CloseNeedOil handle the other
	/// side.
	/// </summary>
	public void OpenNeedOil()
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z+=2;
		
		needOilRender = Instantiate(needOil, pos, Quaternion.identity) as GameObject;
		Component[] list = needOilRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "close")
			{
				tk2dButtonParam p =c.GetComponent<tk2dButtonParam>();
				p.targetObject = gameObject;
			}
			if(c.gameObject.name == "getOil")
			{
				tk2dButtonParam p =c.GetComponent<tk2dButtonParam>();
				p.targetObject = gameObject;
			}
		}
	

		
	}


	/// <summary>
	/// Adds oilValue straight to res_oil without a cap.
	/// </summary>
	private void AddOil(int oilValue)
	{
		cS.res_oil+=oilValue;
	}

	private void CloseNeedOil()
	{
		gM.DecreasePriority();
		Destroy(needOilRender);
	}


	/// <summary>
	/// Opens the orders window for berth a, passing the berth both to the window and to
	/// orders_berthID for StartTrip.
	/// </summary>
	private void OpenOrders(int a)
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
		
		}
		////////////////////////////////////

		Vector3 b = tmpTr.transform.position;
		b.z+=2;
		
		GameObject tmp = Instantiate(orders, b, Quaternion.identity) as GameObject;
		
		gui_orders_newgenerate tmp_orders = tmp.GetComponent<gui_orders_newgenerate>();
		tmp_orders.current_berthID = a;
		
		tmp.transform.parent = tmpTr.transform;
		orders_berthID = a;

	}


	/// <summary>
	/// Replaces the trip card with the cargo picker. Free space is the capacity of the ship docked
	/// at cargoBerthID, and the icon comes from the ship at orders_berthID; OpenCargoMap set both
	/// to the same berth.
	/// </summary>
	private void SelectCargo(int tmp_cargoOrderID)
	{
		Destroy(confirmTripRender);
		cargoOrderID = tmp_cargoOrderID;

		if(tmpTr == null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}

		Vector3 pos = tmpTr.transform.position;
		pos.z+=0.4f;
		pos.x -= 4.2f;

		selCargoRender = Instantiate(selCargo, pos, Quaternion.identity) as GameObject;
		gui_storage_scroll_control t = selCargoRender.GetComponent<gui_storage_scroll_control>();
		t.SetFreeSpace(cS.list_ships[cS.list_berths[cargoBerthID].shipUniqueID].cargo_capacity);
		t.SetTripID(tmp_cargoOrderID);
		t.SetCloseButton(gameObject);
		t.SetShipIcon(cS.list_ships[cS.list_berths[orders_berthID].shipUniqueID].icon);
	}

	private void CloseSelectCargo()
	{
		gM.DecreasePriority();
		Destroy(selCargoRender);
	}



	/// <summary>
	/// Sets startTrip and the order on the berth from the last map call; the berth reacts to the
	/// flag. Both windows are then closed, lowering priority twice.
	/// </summary>
	private void StartTrip(int orderID)
	{
		///////////////////////////////////			
		cS.list_berths[orders_berthID].selectedOrder=orderID;
		
		cS.list_berths[orders_berthID].startTrip = true;
		
		CloseTrip();
		CloseMap();
		///////////////////////////////////
	}

	private void GoInTrip(int berthID)
	{
	}

	private void CloseOrders()
	{
		gM.DecreasePriority();
		GameObject tmp = GameObject.Find ("gui_orders(Clone)");
		Destroy (tmp);
	}

	/// <summary>
	/// Pays the gold and XP of the trip whose ID the berth selected, then runs CheckMissions with
	/// that trip and ship and sets reactivateShip.
	/// </summary>
	private void CollectReward(int berthID)
	{
		int goldReward = cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetGoldReward ();
		int xpReward = cS.list_allTrips [GetTripSlot(cS.list_berths [berthID].selectedOrder)].GetXpReward ();
		cS.AddCoins(goldReward);
		cS.CalculateLevel(xpReward);
		cS.CheckMissions(cS.list_berths[berthID].selectedOrder, cS.list_berths[berthID].shipUniqueID);
		cS.list_berths[berthID].reactivateShip = true;
	}

	private void CollectCargo(int berthID)
	{
		storage_control s = GameObject.Find("storage").GetComponent<storage_control>();
		// Cargo is taken only in full: storage must have room for the ship's whole capacity. For
		// example, free 40 and capacity 50 opens the upgrade window instead.
		if(s.GetFreeSpace()>=cS.list_ships[cS.list_berths[berthID].shipUniqueID].cargo_capacity)
		{
			storage_control.cargoTypes d = cS.list_allTrips[GetTripSlot(cS.list_berths[berthID].selectedOrder)].GetCargoReward();
			s.AddCargo(cS.list_allTrips[GetTripSlot(cS.list_berths[berthID].selectedOrder)].GetCargoReward(), cS.list_ships[cS.list_berths[berthID].shipUniqueID].cargo_capacity);
			cS.list_berths[berthID].reactivateShip = true;
		}
		else
		{
			// Type 1 opens the upgrade window from the trip path, raising priority and locking the
			// camera.
			OpenUpgradeStorage(1);
		}
	}

	/// <summary>
	/// People trips give nothing here beyond setting reactivateShip.
	/// </summary>
	private void CollectPeople(int berthID)
	{
		Debug.LogWarning("People Collected!");
		cS.list_berths[berthID].reactivateShip = true;
	}
	
	
	
	#endregion

	#region Workshop Messages

	/// <summary>
	/// Opens the workshop and wires only its close button here.
	/// </summary>
	private void OpenWorkshop()
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z+=0.4f;
		pos.x -=4.2f;
		
		workshopRender = Instantiate(workshop, pos, Quaternion.identity) as GameObject;
		
		Component[] list = workshopRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if (c.gameObject.name == "close")
			{
				tk2dButtonParam p=c.gameObject.GetComponent<tk2dButtonParam>();
				p.targetObject = gameObject;
			}
		}

	}

	private void CloseWorkshop()
	{
		gM.DecreasePriority();
		Destroy(workshopRender);
	}

	#endregion

	#region Shop Messages

	/// <summary>
	/// Loads scene 2 and then also places the shop prefab at the GUI anchor.
	/// </summary>
	private void OpenShop()
	{
		Application.LoadLevel(2);

		Debug.Log("log: shop created");
		// finding tmpTr //////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;
		
		a.z+=2;
		GameObject tmp = Instantiate(shop, a, Quaternion.identity) as GameObject;
		tmp.transform.parent = tmpTr.transform;
	
	}

	/// <summary>
	/// Closes the harbor list and opens the shop in its place.
	/// </summary>
	private void OpenShopFromHarbor()
	{
		CloseHarbor(0);

		Debug.Log("log: shop created");
		// finding tmpTr //////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;
		a.z+=2;
		GameObject tmp = Instantiate(shop, a, Quaternion.identity) as GameObject;
		tmp.transform.parent = tmpTr.transform;
	}

	/// <summary>
	/// A coin price other than -1 takes precedence, and a short balance opens the no-money window.
	/// Otherwise a gem price other than -1 is charged from res_bux, and a short balance does
	/// nothing.
	/// </summary>
	private void BuyShip(int shipID)
	{

		if(cS.list_allships[shipID].shop_buy_coins!=-1)
		{
			if(cS.list_allships[shipID].shop_buy_coins <= cS.CheckCoins())
			{
				// The new ship copies the catalogue entry and takes lastHarborID, which is then
				// increased, so each bought ship gets the next number.
				global_shipsClass s = new global_shipsClass(cS.list_allships[shipID]);
				s.harborID = cS.lastHarborID;
				cS.list_ships.Add(s);
				
				cS.AddCoins(-cS.list_allships[shipID].shop_buy_coins);
				
				cS.lastHarborID++;
				Debug.Log("log: ship purchase sucsessfull");
			}
			else
			{
				ShowJemsShop(0);
			}
		}
		else if (cS.list_allships[shipID].shop_buy_premium != -1)
		{
			if(cS.list_allships[shipID].shop_buy_premium <= cS.res_bux)
			{
				global_shipsClass s = new global_shipsClass(cS.list_allships[shipID]);
				s.harborID = cS.lastHarborID;
				cS.list_ships.Add(s);
				
				cS.res_bux-=cS.list_allships[shipID].shop_buy_premium;
				
				cS.lastHarborID++;
				Debug.Log("log: premium ship purchase sucsessfull");
			}
		}
		
	}

	private void CloseShop(int b)
	{
		Debug.Log("log: Shop is closed");
		GameObject tmp = GameObject.Find ("gui_shop(Clone)");
		Destroy (tmp);
	}

	#endregion

	#region Delivery ship
	/// <summary>
	/// Starts timer 400 with value 12 and places the delivering ship at the next berth slot, using
	/// the same 11.36 spacing as BuildBerth.
	/// </summary>
	private void DeliverShip()
	{
		Debug.Log("Starting Ship Deliver");
		///////////////////////////////////		
		
		Debug.Log("Start delivering timer by system time");
		cT.CreateGlobalTimer(400,12);
		
		GameObject tmp = Instantiate(deliveringShip, new Vector3(-0.5f+11.36f*cS.list_berths.Count,-1.77f,0), Quaternion.identity) as GameObject;
		///////////////////////////////////
	}
	#endregion

	#region Missions Messages

	/// <summary>
	/// Keeps the missions window in missionsRender so that CloseMissions can destroy it.
	/// </summary>
	private void OpenMissions()
	{
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;
		a.z+=2;
		missionsRender = Instantiate(missions, a, Quaternion.identity) as GameObject;
		missionsRender.transform.parent = tmpTr.transform;

	}

	/// <summary>
	/// Destroys the stored instance and also any object found by the clone name.
	/// </summary>
	private void CloseMissions()
	{
		Debug.Log("log: Missions is closed");
		Destroy(missionsRender);
		GameObject tmp = GameObject.Find ("gui_missions(Clone)");
		Destroy (tmp);
	}

	#endregion

	#region Busses... Where are you!=)??

	/// <summary>
	/// Pushes the tk2dCamera rigidbody right with a force of 25; BusBack pushes it left by the same
	/// amount.
	/// </summary>
	private void BusForward()
	{
		GameObject tmp = GameObject.Find("tk2dCamera");
		tmp.GetComponent<Rigidbody>().AddForce(Vector3.right*25);
	}



	private void BusBack()
	{
		GameObject tmp = GameObject.Find("tk2dCamera");
		tmp.GetComponent<Rigidbody>().AddForce(Vector3.left*25);
	}

	/// <summary>
	/// Switches the scroll camera to bus mode and sets busMode and delBusIcon.
	/// </summary>
	private void BusFocus()
	{
		Debug.Log("h.e.r.e.");
		Debug.Break();
		GameObject tmp = GameObject.Find("main_scroll_area");

		camera_move_scroll c = tmp.GetComponentInChildren<camera_move_scroll> ();
		///////////////////////////////////		
		c.BusActive(true);
		cS.busMode =true;
		cS.delBusIcon=true;
		///////////////////////////////////
	}

	/// <summary>
	/// Hides the bus list and asks with code 2; YesButton buys tmp_busID.
	/// </summary>
	private void BusBuyQuestion(int busID)
	{
		tmp_busID = busID;
		Debug.Log ("Ps.. Wanna buy bus?");
		bussesRender.SetActive (false);
		ConfirmWindow(2);
	}

	/// <summary>
	/// Hides the bus list and asks with code 3; YesButton unlocks with the level-gap gem price.
	/// </summary>
	private void BusUnlockQuestion(int busID)
	{
		tmp_busID = busID;
		
		Debug.Log ("Wanna unlock bus?");
		bussesRender.SetActive (false);
		ConfirmWindow(3);
	}

	#endregion

	#region Mission messages

	/// <summary>
	/// number indexes activeMissions, whose value is the index into list_allMissions.
	/// </summary>
	private void FinishMission(int number)
	{
		///////////////////////////////////		
		
		cS.list_allMissions[cS.activeMissions[number]].isFinished = true;
		///////////////////////////////////
	}
	#endregion

	#region Busses

	/// <summary>
	/// Opens the bus list, parented to the GUI anchor. CloseBusses and SwitchBusMain destroy it and
	/// lower priority.
	/// </summary>
	private void ShowBusses()
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;
		a.z+=6.75f;
		a.x-=4;
		bussesRender = Instantiate (busses, a, Quaternion.identity) as GameObject;
		bussesRender.transform.parent = tmpTr.transform;
	}

	private void UpdateBusses()
	{
		gui_busses_scroll_control b = bussesRender.GetComponent<gui_busses_scroll_control>();
		b.UpdateButtons(tmp_busID);
	}

	private void CloseBusses()
	{
		gM.DecreasePriority();
		Destroy (bussesRender);
	}

	/// <summary>
	/// Tells the people spawner to use the bus, stores it in busType and closes the bus list.
	/// </summary>
	private void SwitchBusMain(int busID)
	{
		Debug.Log("Bus has been main switched");
		ppl_spawner p = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();
		p.SwitchBus(busID);
		///////////////////////////////////		
		cS.busType = busID;
		CloseBusses();
		/////////////////////////////////
	}
	#endregion

	#region Speed_Up FormuLAS!
	/// <summary>
	/// Integer division drops the remainder. For example, 125 seconds with a skip coefficient of 10
	/// costs 12, and anything below the coefficient costs 0.
	/// </summary>
	private int GetSpeedUpCost(int seconds)
	{
		int cost = seconds/cT.GetSkipCoef();
		return cost;
	}
	#endregion

	#region LevelUP
	/// <summary>
	/// Shows what the new level unlocks, then removes every energy timer, IDs 500 up to 500 plus
	/// the count minus 1, clears the count and refills oil.
	/// </summary>
	public void ShowLevelUpWindow()
	{
		// finding tmpTr /////////////////////
		if( tmpTr == null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;
		a.z+=6.75f;
		levelUpRender = Instantiate(levelUp, a, Quaternion.identity) as GameObject;
		levelUpRender.transform.parent = tmpTr.transform;

		now_available n = levelUpRender.GetComponentInChildren<now_available>();
		n.ShowAvailable(cS.res_level);
		n.SetOkButton(transform);
		////////////
		int tmp = cT.GetEnergyCount();
		for(int i = 0; i<tmp;i++)
		{
				cT.RemoveTimerByID(500+i);
		}
		cT.EraseEnergyCount();
		cS.MaxOil();

	}

	/// <summary>
	/// Destroy takes effect after the current frame, so the position read from t is still valid
	/// when the rate-game window is placed there.
	/// </summary>
	public void CloseLevelUp(int a)
	{
		Transform t = levelUpRender.transform;
		Destroy (levelUpRender);
		rateGameRender = Instantiate (rateGame, t.transform.position, Quaternion.identity) as GameObject;
	}
	#endregion


	#region Cooldown Jems
	/// <summary>
	/// Opens the no-money window and points its first button here; CloseJemsShops lowers the
	/// priority again.
	/// </summary>
	public void ShowJemsShop(int type)
	{
		gM.IncreasePriority();
		// finding tmpTr /////////////////////
		if( tmpTr == null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
		}
		////////////////////////////////////
		
		Vector3 a = tmpTr.transform.position;
		a.z+=0.4f;
		noMoneyRender = Instantiate(noMoney, a, Quaternion.identity) as GameObject;
		noMoneyRender.transform.parent = tmpTr.transform;
		tk2dButtonParam t = noMoneyRender.GetComponentInChildren<tk2dButtonParam>();
		t.targetObject = gameObject;
	}
	
	public void CloseJemsShops()
	{
		Debug.Log("DP");
		gM.DecreasePriority();
		Destroy(noMoneyRender);
	}
	#endregion

	#region Storage stuff
	
	/// <summary>
	/// Открытие окна показаний склада
	/// </summary>
	public void OpenStorage()
	{
		gM.IncreasePriority();
		BlockCamera(true);
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z+=0.4f;
		pos.x -=4.2f;
		
		storageWindowRender = Instantiate(storageWindow, pos, Quaternion.identity) as GameObject;
		storageWindowRender.transform.parent = tmpTr.transform;
		
		Component[] list = storageWindowRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "close" || c.gameObject.name == "upgradeButton")
			{
				tk2dButtonParam p=c.gameObject.GetComponent<tk2dButtonParam>();
				p.targetObject = gameObject;
			}
			
			if(c.gameObject.name == "count")
			{
				storage_control s = GameObject.Find("storage").GetComponent<storage_control>();
				tk2dTextMesh m = c.GetComponent<tk2dTextMesh>();
				// Used space is capacity minus free space. For example, 100 capacity with 30 free
				// shows 70.
				int t = s.GetStorageCapacity() - s.GetFreeSpace();
				m.text = t.ToString();
			}
			
			if(c.gameObject.name == "totalspace")
			{
				storage_control s = GameObject.Find("storage").GetComponent<storage_control>();
				tk2dTextMesh m = c.GetComponent<tk2dTextMesh>();
				m.text = s.GetStorageCapacity().ToString();				
			}
		}
	}
	
	/// <summary>
	/// Закрытие окна показаний склада.
	/// </summary>
	public void CloseStorage()
	{
		gM.DecreasePriority();
		BlockCamera(false);
		Destroy(storageWindowRender);
	}
	
	/// <summary>
	/// Открытие окна Апгрейда склада.
	/// <param name="typeRender"> 0 - из storage открытого, 1 - с Trip  </param>
	/// </summary>
	public void OpenUpgradeStorage(int typeRender)
	{
		// Type 0 hides the open storage window so it can come back on close. Type 1 has no window
		// under it, so it raises priority and locks the camera itself.
		if(typeRender==0)
		{
			storageWindowRender.SetActive(false);
		}
		else if (typeRender==1)
		{ 
			gM.IncreasePriority();
			BlockCamera(true);
		}

		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z+=0.4f;
		pos.x-=0.4f;
		
		storageUpgradeRender = Instantiate(storageUpgrade, pos, Quaternion.identity) as GameObject;
		storageUpgradeRender.transform.parent = tmpTr.transform;
		
		Component[] list = storageUpgradeRender.GetComponentsInChildren<Transform> ();
		foreach (Transform c in list)
		{
			if(c.gameObject.name == "close")
			{
				tk2dButtonParam p=c.gameObject.GetComponent<tk2dButtonParam>();
				p.targetObject = gameObject;
				// The close button gets param 1 only on the trip path, so CloseUpgradeStorage
				// undoes the matching setup. On the other path the prefab's own param stays.
				if(typeRender==1)
				{
					p.param=1;
				}
			}
		}
	}
	
	/// <summary>
	/// Type 0 brings back the storage window, which still holds the priority and camera lock. Type
	/// 1 releases them.
	/// </summary>
	public void CloseUpgradeStorage(int typeRender)
	{
		if(typeRender==0)
		{
			Destroy(storageUpgradeRender);
			storageWindowRender.SetActive(true);
		}
		else if (typeRender==1)
		{
			Destroy(storageUpgradeRender);
			gM.DecreasePriority();
			BlockCamera(false);
		}
	}
	
	#endregion

	/// <summary>
	/// Blocking means disabling the camera_move_scroll component on cameraContainer; passing false
	/// enables it again.
	/// </summary>
	private void BlockCamera(bool status)
	{
		camera_move_scroll s = cameraContainer.GetComponent<camera_move_scroll> ();
		s.enabled = !status;
	}

	/// <summary>
	/// Returns the index in list_allTrips of the last trip with this ID. It returns 0 when no trip
	/// matches, which points at the first trip.
	/// </summary>
	private int GetTripSlot(int tmpID)
	{
		int a = 0;
		for(int i=0;i<cS.list_allTrips.Count;i++)
		{
			if(cS.list_allTrips[i].GetTripID()==tmpID)
			{
				a = i;
			}
		}
		return a;
	}

	public int GetTripID()
	{
		return tmp_order_id;
	}

	private void GetPosition()
	{
	}

	/// <summary>
	/// Sets the flag, raises priority and locks the camera for every type, but creates the window
	/// only for types 0 and 1. CloseAction undoes all of this.
	/// </summary>
	private void OpenAction(int tmp_type)
	{
		isActionOpened = true;
		gM.IncreasePriority();
		BlockCamera(true);
		// finding tmpTr /////////////////////
		if(tmpTr==null)
		{
			tmpTr = GameObject.Find ("_GUIObject");
			
		}
		////////////////////////////////////
		
		Vector3 pos = tmpTr.transform.position;
		pos.z+=0.4f;
		pos.x-=0.4f;

		if(tmp_type==0||tmp_type==1)
		{
			action_jemsRender = Instantiate(action_jems, pos, Quaternion.identity) as GameObject;
		}
		else
		{
			Debug.LogError("No with that ID");
		}

	}

	public void CloseAction()
	{
		isActionOpened = false;
		gM.DecreasePriority();
		BlockCamera(false);
		Destroy(action_jemsRender);
	}

	/// <summary>
	/// True from OpenAction until CloseAction.
	/// </summary>
	public bool CheckAction()
	{
		return isActionOpened;
	}
}
