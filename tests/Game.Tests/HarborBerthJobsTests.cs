using System.Linq;
using UnityEngine;
using Xunit;

public class HarborBerthJobsTests
{

	static string[] Berths() => Engine.Roots.Select(r => r.name).Where(n => n.StartsWith("berth_")).ToArray();

	// H-1: plot popup -> build window -> select-berth popup -> the stone berth from storage -> confirm -> 4 s -> open.
	[Fact]
	public void NewerRigBuildsTheStoneBerthFromStorageAndOpensANewPlot()
	{
		var host = TestGame.Start("harbor");
		host.Do("click popup_createBerth(Clone)");
		Assert.Contains("goldCount \"2000\"", host.Do("show window_buildBerth(Clone)"));
		host.Do("click build");
		host.Do("click popup_selectBerth(Clone)");
		host.Do("click free#2"); // the stone berth kept in storage takes the free place
		host.Do("click yes");
		Assert.Equal(local_berthclass.berthStatuses.building, TestGame.HarborData<user_berths>().userBerths[2].GetBerthStatus());
		Assert.Empty(TestGame.HarborData<user_berths>().userBerthsStorage);
		host.Do("wait 4.3");
		host.Do("click popup_openBerth(Clone)");

		var berths = TestGame.HarborData<user_berths>().userBerths;
		Assert.Equal(4, berths.Count);
		Assert.Equal(local_berthclass.berthTypes.stone, berths[2].GetBerthType());
		Assert.Equal(local_berthclass.berthStatuses.empty, berths[2].GetBerthStatus());
		Assert.Equal(local_berthclass.berthStatuses.sale, berths[3].GetBerthStatus());
		Assert.Equal(new[] { "berth_wooden(Clone)", "berth_wooden(Clone)", "berth_stone(Clone)", "berth_forSale(Clone)" }, Berths());
		Assert.Contains("reputation \"350\"", host.Do("show popup_createBerth(Clone)"));
		Assert.Equal(3, Engine.Roots.Count(r => r.name == "popup_add_ship(Clone)"));
	}


	// H-2: the sign -> dialog -> selector -> the stone berth for 50 + 20 coins -> yes -> the 25 s site, sped up for bux -> open.
	[Fact]
	public void OlderRigBuysABerthForCoinsSpeedsUpItsBuildAndOpensIt()
	{
		var host = TestGame.Start("harbor");
		var cS = TestGame.OldRig();
		host.Do("click create_berth");
		host.Do("click build");
		host.Do("click buy");
		Assert.Contains("wanna buy berth", host.Do("show gui_areyousure(Clone)"));
		host.Do("click yes_button");
		Assert.Equal(930, cS.CheckCoins());
		Assert.Equal(100, cS.berthCost);
		host.Do("click gui_speedup(Clone)");
		int cost = GameObject.Find("_Control").GetComponent<control_time>().GetTimerValue(200) / 10;
		host.Do("click yes_button");
		Assert.Equal(100 - cost, cS.res_bux);
		host.Do("wait 0.1");
		Assert.Equal(3, cS.list_berths.Count);
		Assert.True(cS.list_berths[2].isClosed);
		Assert.Equal("Stone Berth preAct", cS.list_berths[2].name);
		host.Do("click gui_open_berth(Clone)");
		host.Do("wait 0.1");
		Assert.False(cS.list_berths[2].isClosed);
		Assert.Equal(2, Engine.Roots.Count(r => r.name == "plashka_add_ship(Clone)"));
	}

	// H-2: the locked wooden berth (level 10) unlocks for 5 bux per missing level, then builds; too few coins for the stone
	// berth brings the no-money popup instead of the confirm window.
	[Fact]
	public void OlderRigUnlocksALockedBerthForBuxAndRefusesABerthItCannotPay()
	{
		var host = TestGame.Start("harbor");
		var cS = TestGame.OldRig();
		host.Do("click create_berth");
		host.Do("click build");
		host.Do("click place");
		Assert.Equal(100 - (10 - 1) * 5, cS.res_bux);
		host.Do("click place");
		Assert.Equal(1, cS.buildingBerthType);
		Assert.NotNull(GameObject.Find("berth_building(Clone)"));

		host = TestGame.Start("harbor");
		cS = TestGame.OldRig();
		cS.AddCoins(-990);
		host.Do("click create_berth");
		host.Do("click build");
		host.Do("click buy");
		Assert.NotNull(GameObject.Find("gui_no_money(Clone)"));
		Assert.Null(GameObject.Find("gui_areyousure(Clone)"));
		Assert.Equal(10, cS.CheckCoins());
	}

	// H-3 (newer rig): a berth's add-ship popup -> the harbor list -> the river boat docks at berth 0 and offers a trip.
	// (older rig, berth 1 under the camera): berth menu -> unload -> add-ship sign -> place ship 1 -> sell -> yes: +500 coins;
	// the sell button of the emptied berth is then switched off and a second click sells nothing.
	[Fact]
	public void ShipsDockUnloadAndSellFor500Coins()
	{
		var host = TestGame.Start("harbor");
		host.Do("click popup_add_ship(Clone)");
		host.Do("click place");
		Assert.Equal(shipClass.shipStates.inBerth, TestGame.HarborData<user_ships>().GetShipByID(0).currentState);
		Assert.Equal(0, TestGame.HarborData<user_ships>().GetBerthID(0));
		Assert.NotNull(GameObject.Find("Harbor/ships/casual_05_river(Clone)"));
		Assert.NotNull(GameObject.Find("GUIControl/popup_start_trip(Clone)"));

		var cS = TestGame.OldRig();
		host.Do("click btn_berth_menu");
		host.Do("click big_down_button_remove");
		host.Do("wait 0.1");
		Assert.False(cS.list_berths[1].shipInStock);
		Assert.Null(GameObject.Find("berth1/ship01(Clone)"));
		host.Do("click plashka_add_ship(Clone)#2");
		host.Do("click place#2");
		host.Do("click close");
		host.Do("wait 0.1");
		Assert.True(cS.list_berths[1].shipInStock);
		Assert.NotNull(GameObject.Find("berth1/ship01(Clone)"));
		host.Do("click big_down_button_sell");
		host.Do("click yes_button");
		Assert.Equal(1500, cS.CheckCoins());
		Assert.False(cS.list_berths[1].shipInStock);
		Assert.False(cS.list_ships[1].inBerth);
		host.Do("click big_down_button_sell");
		Assert.Null(GameObject.Find("gui_areyousure(Clone)"));
		Assert.Equal(1500, cS.CheckCoins());
	}

	// Frames of half a second each (the ships' sailing moves by frame time) until the condition holds.
	static void Frames(System.Func<bool> until)
	{
		for (int i = 0; i < 40 && !until(); i++) Engine.Step(0.5f);
		Assert.True(until());
	}

	static shipClass.shipStates State(int ship) => TestGame.HarborData<user_ships>().GetShipByID(ship).currentState;

	// Docks the river boat at berth 0 and loads it for the market (the 30 market passengers wait there already).
	static void DockAndLoadForMarket(Host host)
	{
		host.Do("click popup_add_ship(Clone)");
		host.Do("click place");
		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_0");
		host.Do("click start_button");
	}

	// H-4: start-trip popup -> map -> market -> start: loaded at once -> go -> sped up for 5 premium a second -> sails home ->
	// collect: +10 gold, +10 xp, and the market's emptied order levels the trip up (+15 reputation, a new order of 15).
	// A place above the player's level (beach, level 10) cannot be chosen. A second market trip boards and sails.
	[Fact]
	public void PassengerTripSailsReturnsAndPaysGoldXpAndReputation()
	{
		var host = TestGame.Start("harbor");
		host.Do("click popup_add_ship(Clone)");
		host.Do("click place");
		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_3");
		Assert.Null(GameObject.Find("gui_confirm_trip(Clone)"));
		host.Do("click place_0");
		Assert.Contains("count \"8\"", host.Do("show gui_confirm_trip(Clone)"));
		host.Do("click start_button");
		Assert.Equal(shipClass.shipStates.acceptTripWaiting, State(0));
		host.Do("click popup_accept_trip(Clone)");
		Assert.Equal(shipClass.shipStates.preparingTrip, State(0));
		Assert.Contains("ppl \"50\"", host.Do("show popup_speedup_trip(Clone)"));
		host.Do("click popup_speedup_trip(Clone)");
		Assert.Equal(1950, TestGame.HarborData<user_resources>().res_premium_access);
		Frames(() => State(0) == shipClass.shipStates.inReward);
		host.Do("click popup_collect_reward(Clone)");

		var res = TestGame.HarborData<user_resources>();
		Assert.Equal(1510, res.res_gold_access);
		Assert.Equal(10, res.res_exp_access);
		Assert.Equal(15, res.reputation);
		Assert.Equal("panel_user_resources\n  coins \"1510\"\n  bux \"1950\"\n  rep \"15\"", host.Do("show panel_user_resources"));
		var market = TestGame.HarborData<user_trips>().GetTripByID(0);
		Assert.Equal(1, market.GetBuildingLevel());
		Assert.Equal(15, market.order[0].count);
		Assert.NotNull(GameObject.Find("gui_trip_upgraded(Clone)"));
		Assert.Equal(shipClass.shipStates.inBerth, State(0));

		// The trip took its 8 of the berth's 36 people; a second market trip boards the 15 of the new order and sails.
		Assert.Equal(28, TestGame.HarborData<user_humans>().users_humans.Count);
		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_0");
		host.Do("click start_button");
		host.Do("click popup_accept_trip(Clone)");
		Assert.Equal(shipClass.shipStates.preparingTrip, State(0));
		Assert.Equal(13, TestGame.HarborData<user_humans>().users_humans.Count);
	}


	// H-5: the cargo ship at berth 0 -> zoo (an order of wood) -> the ship's storage: wood is not stored, so its cell is a buy
	// cell (16 premium through payment_utils, into storage); closing keeps the bought wood in storage, the next time it is
	// picked from storage, loaded (it leaves storage), sailed and paid (15 + 2 gold, 15 + 1 xp). With too little premium the
	// buy cell buys nothing.
	[Fact]
	public void CargoTripTakesBoughtAndStoredCargoOutOfStorage()
	{
		var host = TestGame.Start("harbor");
		var res = TestGame.HarborData<user_resources>();
		host.Do("click popup_add_ship(Clone)");
		host.Do("click place#3");
		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_1");
		host.Do("click start_button");
		host.Do("click buyMoudle01");
		Assert.Equal(1984, res.res_premium_access);
		Assert.Equal(1, TestGame.Stored(elementClass.elementTypes.wood));
		host.Do("click close");

		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_1");
		host.Do("click start_button");
		host.Do("click moudle01");
		Assert.Contains("now \"1\"", host.Do("show gui_ship_storage(Clone)"));
		host.Do("click loadButton");
		Assert.Equal(0, TestGame.Stored(elementClass.elementTypes.wood));
		Assert.Equal(shipClass.shipStates.acceptTripWaiting, State(2));
		Assert.NotNull(GameObject.Find("casual_04_test(Clone)/cargo"));
		host.Do("click popup_accept_trip(Clone)");
		host.Do("click popup_speedup_trip(Clone)");
		Frames(() => State(2) == shipClass.shipStates.inReward);
		host.Do("click popup_collect_reward(Clone)");
		Assert.Equal(1517, res.res_gold_access);
		Assert.Equal(16, res.res_exp_access);

		res.res_premium_access = 10 - res.res_premium_access;
		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_1");
		host.Do("click start_button");
		host.Do("click buyMoudle01");
		Assert.Equal(10, res.res_premium_access);
		Assert.Equal(0, TestGame.Stored(elementClass.elementTypes.wood));
		Assert.Contains("now \"0\"", host.Do("show gui_ship_storage(Clone)"));
	}

	static int Bricks() => GameObject.Find("storage").GetComponent<storage_control>().list_cargo.Where(c => c.item.type == storage_control.cargoTypes.bricks).Sum(c => c.count);

	// H-6: berth 1's cargo ship -> cargo map (an order trip's window shows its goods) -> new cargo -> bricks -> sail (5 oil, a
	// 15 s sailing and an oil refill timer) -> sped up for 15 / 10 bux -> home at once -> collect: its 5 crates go into
	// storage (4 + 5 bricks). When the storage has no room for a load, collecting opens the storage-upgrade window and the
	// ship keeps waiting.
	[Fact]
	public void OlderRigCargoTripCostsOilAndBringsCargoIntoStorage()
	{
		var host = TestGame.Start("harbor");
		var cS = TestGame.OldRig();
		host.Do("click plashka_select_way(Clone)");
		host.Do("click place_5"); // an order trip: its confirm window shows the order's goods
		Assert.Contains("cargo_count2", host.Do("show gui_confirm_trip_cargo(Clone)"));
		host.Do("click gui_confirm_trip_cargo(Clone)/close");
		host.Do("click new_cargo");
		host.Do("click Cargo_Item");
		host.Do("wait 0.1");
		host.Do("click plashka_sail_element(Clone)");
		Assert.Equal(75, cS.res_oil);
		var cT = GameObject.Find("_Control").GetComponent<control_time>();
		Assert.True(cT.isTimerExist(301));
		Assert.True(cT.isTimerExist(500));
		host.Do("wait 0.1");
		host.Do("click gui_speedup(Clone)");
		host.Do("click yes_button");
		Assert.Equal(99, cS.res_bux);
		host.Do("wait 0.1");
		Assert.Contains("count \"5\"", host.Do("show plashka_collect_cargo(Clone)"));
		host.Do("click plashka_collect_cargo(Clone)");
		Assert.Equal(9, Bricks());
		host.Do("wait 0.1");
		Assert.NotNull(GameObject.Find("berth1/plashka_select_way(Clone)"));

		host.Do("click plashka_select_way(Clone)");
		host.Do("click new_cargo");
		host.Do("click Cargo_Item");
		host.Do("wait 0.1");
		host.Do("click plashka_sail_element(Clone)");
		host.Do("wait 0.1");
		host.Do("click gui_speedup(Clone)");
		host.Do("click yes_button");
		host.Do("wait 0.1");
		GameObject.Find("storage").GetComponent<storage_control>().AddCargo(storage_control.cargoTypes.water, 40);
		host.Do("click plashka_collect_cargo(Clone)");
		Assert.NotNull(GameObject.Find("gui_storage_upgrade(Clone)"));
		Assert.Equal(9, Bricks());
		Assert.NotNull(GameObject.Find("plashka_collect_cargo(Clone)"));
	}

	// H-13: a passenger trip of the older rig (its 4 passengers brought by the bus of H-8) -> sail -> home -> collect: +10
	// gold and 10 xp, past level 1's 5: level 2, the level-up window refills the oil; ok -> rate game. Each paid trip counts
	// its 4 passengers towards the missions: the second finishes the event mission (5), which the badge counts; missions ->
	// complete: after its turn-in animation it pays 3 bux and the next mission takes the slot.
	[Fact]
	public void PaidTripsCountTowardsMissionsAndXpFromATripLevelsUp()
	{
		var host = TestGame.Start("harbor");
		var cS = TestGame.OldRig();
		host.Do("click plashka_add_ship(Clone)");
		host.Do("click place");
		host.Do("wait 0.1");
		void PassengerTrip()
		{
			host.Do("click berth0/plashka_select_way(Clone)");
			host.Do("click place_0");
			host.Do("click start_button");
			host.Do("wait 0.1");
			cS.list_berths[0].ppl_now = 4;
			host.Do("wait 0.1");
			host.Do("click berth0/plashka_sail(Clone)");
			TestGame.EndTimer(300);
			Frames(() => GameObject.Find("berth0/plashka_reward(Clone)") != null);
		}
		PassengerTrip();
		Assert.Equal(75, cS.res_oil);
		Assert.Contains("xp \"10\"", host.Do("show berth0/plashka_reward(Clone)"));
		host.Do("click berth0/plashka_reward(Clone)");
		Assert.Equal(1010, cS.CheckCoins());
		Assert.Equal(2, cS.GetLevel());
		// Level 1 is filled by 5 of the 10 xp; the other 5 show on level 2's bar of 7.
		Assert.Equal(5f / 7, GameObject.Find("level_progress").GetComponent<tk2dClippedSprite>().ClipRect.width, 3);
		Assert.NotNull(GameObject.Find("gui_levelup(Clone)"));
		Assert.Equal(80, cS.res_oil);
		host.Do("click ok");
		host.Do("wait 0.1");
		Assert.Null(GameObject.Find("gui_levelup(Clone)"));
		Assert.NotNull(GameObject.Find("gui_rate_game(Clone)"));
		Assert.Equal(4, cS.list_allMissions[1].count_now);
		Assert.Null(Host.FindActive("missions_badge(Clone)"));

		host.Do("wait 0.1");
		PassengerTrip();
		host.Do("click berth0/plashka_reward(Clone)");
		Assert.Contains("count \"1\"", host.Do("show missions_badge(Clone)"));
		host.Do("click btn_missions");
		host.Do("click complete");
		Frames(() => cS.res_bux == 103);
		Assert.Equal(2, cS.activeMissions[1]);
		// The next mission's panel shows its own texts, and the badge goes once no mission is finished.
		string missions = host.Do("show gui_missions(Clone)");
		Assert.Contains("destination \"Third Mission\"", missions);
		Assert.Contains("count \"5\"", missions);
		Assert.Contains("reward \"4\"", missions);
		host.Do("click gui_missions(Clone)/close");
		PassengerTrip();
		host.Do("click berth0/plashka_reward(Clone)");
		Assert.Null(Host.FindActive("missions_badge(Clone)"));
	}

	// H-12 (newer rig): with 10 premium a 50-premium speed-up changes nothing. (older rig): a sailing's speed-up with 0 bux
	// opens the no-money popup, whose close button closes it; the sailing goes on.
	[Fact]
	public void SpeedUpWithTooLittlePremiumChangesNothing()
	{
		var host = TestGame.Start("harbor");
		DockAndLoadForMarket(host);
		host.Do("click popup_accept_trip(Clone)");
		var res = TestGame.HarborData<user_resources>();
		res.res_premium_access = 10 - res.res_premium_access;
		host.Do("click popup_speedup_trip(Clone)");
		Assert.Equal(10, res.res_premium_access);
		Assert.Equal(shipClass.shipStates.preparingTrip, State(0));
		Assert.True(TestGame.HarborData<user_timers>().isShipTimerExist(0));

		var cS = TestGame.OldRig();
		host.Do("click plashka_select_way(Clone)");
		host.Do("click new_cargo");
		host.Do("click Cargo_Item");
		host.Do("wait 0.1");
		host.Do("click plashka_sail_element(Clone)");
		host.Do("wait 0.1");
		cS.res_bux = 0;
		host.Do("click gui_speedup(Clone)");
		host.Do("click yes_button");
		Assert.NotNull(GameObject.Find("gui_no_money(Clone)"));
		host.Do("click close");
		host.Do("wait 0.1");
		Assert.Null(GameObject.Find("gui_no_money(Clone)"));
		Assert.False(cS.list_berths[1].util_speedup);
		Assert.True(GameObject.Find("_Control").GetComponent<control_time>().isTimerExist(301));
	}

	// H-12: the speed-up is priced off the ship's own trip timer, not off a crafting timer that carries the same number
	// (iron is recipe 1, the galera is ship 1): 10 s at 5 premium a second (9 s once a clock second has passed), where
	// the crafting timer's 5 s would show 25.
	[Fact]
	public void SpeedUpIsPricedOffTheShipsOwnTripTimer()
	{
		var host = TestGame.Start("harbor");
		host.Do("click btn_crafting");
		host.Do("click start#2");
		host.Do("click popup_add_ship(Clone)");
		host.Do("click place#2");
		host.Do("click popup_start_trip(Clone)");
		host.Do("click place_0");
		host.Do("click start_button");
		host.Do("click popup_accept_trip(Clone)");
		Assert.InRange(int.Parse(host.Do("show popup_speedup_trip(Clone)").Split('"')[1]), 45, 50);
		host.Do("click popup_speedup_trip(Clone)");
		Assert.InRange(2000 - TestGame.HarborData<user_resources>().res_premium_access, 45, 50);
		Assert.Equal(shipClass.shipStates.returningWaiting, State(1));
	}

	// H-14: a sailing with 3 oil opens the need-oil window and sails nothing; "get oil" adds 20 for free, then the sailing
	// takes its 5 and starts a refill timer.
	[Fact]
	public void TooLittleOilOpensTheNeedOilWindowAndGetOilAddsOil()
	{
		var host = TestGame.Start("harbor");
		var cS = TestGame.OldRig();
		host.Do("click plashka_select_way(Clone)");
		host.Do("click new_cargo");
		host.Do("click Cargo_Item");
		host.Do("wait 0.1");
		cS.res_oil = 3;
		host.Do("click plashka_sail_element(Clone)");
		Assert.NotNull(GameObject.Find("gui_need_oil(Clone)"));
		Assert.False(GameObject.Find("_Control").GetComponent<control_time>().isTimerExist(301));
		host.Do("click getOil");
		Assert.Equal(23, cS.res_oil);
		host.Do("click close");
		host.Do("click plashka_sail_element(Clone)");
		Assert.Equal(18, cS.res_oil);
		Assert.True(GameObject.Find("_Control").GetComponent<control_time>().isTimerExist(301));
		Assert.Equal(1, GameObject.Find("_Control").GetComponent<control_time>().GetEnergyCount());
	}
}
