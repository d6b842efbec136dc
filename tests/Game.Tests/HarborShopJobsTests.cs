using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Linq;
using UnityEngine;
using Xunit;

public class HarborShopJobsTests
{

	// Game time without sleeping: frames of 0.1 s (the walkers and the bus move by frame time) until done.
	static void Frames(Func<bool> done, float seconds)
	{
		for (float t = 0; !done() && t < seconds; t += 0.1f) Engine.Step(0.1f);
		Assert.Empty(Engine.Exceptions);
		Assert.True(done());
	}

	// The free order of the panel with the shortest delivery time (the slots are drawn at random): "free#n".
	static string QuickFreeOrder()
	{
		var free = TestGame.HarborData<user_transport>().transportSlots.Where(s => s.GetType() == transportSlot.slotTypes.free).ToList();
		return "free#" + (free.FindIndex(s => s.GetDefaultSec() == 2) + 1);
	}

	// The panel shows the ready vehicle; it drives in to the parking place and the ride button appears.
	static void SendReadyVehicle(Host host)
	{
		host.Do("click btn_transport");
		Assert.Contains("R.E.A.D.Y.", host.Do("show gui_transport_orders(Clone)"));
		host.Do("click ready");
		Frames(() => Host.FindActive("btn_ride") != null, 6f);
		host.Do("click btn_ride");
		host.Do("wait 0.1");
		Assert.Null(Host.FindActive("gui_bus(Clone)")); // a vehicle's ride is not the older rig's bus
	}

	// H-7: a ship loads passengers at berth index 1; a free vehicle is ordered, waited for and driven; back to parking gives
	// its order back; driven again to berth index 1 (off the berths unload does nothing), it unloads its people there.
	[Fact]
	public void TransportOrderDrivesAVehicleToTheLoadingBerthAndUnloadsItsPassengers()
	{
		var host = TestGame.Start("harbor");
		foreach (var c in new[] { "popup_add_ship(Clone)#2", "place", "popup_start_trip(Clone)", "place_0", "start_button" })
			{ host.Do("click " + c); host.Do("wait 0.05"); }
		Assert.Contains("berth_ppl_need \"8\"\n  berth_ppl_now \"0\"", host.Do("show popup_loading(Clone)"));
		host.Do("click btn_transport");
		host.Do("click " + QuickFreeOrder());
		Assert.Contains("speedup", host.Do("show gui_transport_orders(Clone)"));
		host.Do("wait 2.2");
		host.Do("click close");
		SendReadyVehicle(host);

		host.Do("click gui_vehicle_cancel");
		Frames(() => TestGame.HarborData<user_transport>().transportStack.Count == 0, 2f); // back at parking by game time, not by the machine's speed
		Assert.Empty(TestGame.HarborData<user_transport>().transportStack);
		Assert.Contains("btn_transport", host.Do("show GUIControl"));
		SendReadyVehicle(host);

		var vehicle = TestGame.HarborData<user_transport>().transportStack.Single();
		int passengers = vehicle.pplOnVehicle;
		host.Do("click gui_vehicle_unload");
		Assert.Equal(passengers, vehicle.pplOnVehicle);
		DriveToBerthIndex1(host, vehicle);
		Assert.StartsWith("vehicle_berth(Clone) \"2\"", host.Do("show vehicle_berth(Clone)"));
		host.Do("click gui_vehicle_unload");
		Assert.Contains("berth_ppl_now \"" + passengers + "\"", host.Do("show popup_loading(Clone)"));
		Assert.Equal(vehicleClass.vehicleStates.goBack, vehicle.GetVehicleState());
		Assert.Equal(3, TestGame.HarborData<user_transport>().transportSlots.Count);

		// A premium order (12 or 16 people, its wait ended) fills the ship: its trip is accepted, boards them, sails and pays.
		host.Do("click btn_transport");
		host.Do("click addPlaces");
		host.Do("click refresh");
		host.Do("click premium");
		TestGame.EndTimer(TestGame.HarborData<user_transport>().transportSlots.Single(s => s.GetSlotStatus() == transportSlot.slotStatus.inTimer).GetTimer());
		host.Do("wait 0.1");
		host.Do("click close");
		SendReadyVehicle(host);
		DriveToBerthIndex1(host, TestGame.HarborData<user_transport>().transportStack.Last());
		host.Do("click gui_vehicle_unload");
		host.Do("click popup_accept_trip(Clone)");
		host.Do("click popup_speedup_trip(Clone)");
		Frames(() => Host.FindActive("popup_collect_reward(Clone)") != null, 20f);
		int gold = TestGame.HarborData<user_resources>().res_gold_access;
		host.Do("click popup_collect_reward(Clone)");
		Assert.True(TestGame.HarborData<user_resources>().res_gold_access > gold);
	}

	// Gas up to speed, then brake over the berth labelled 2.
	static void DriveToBerthIndex1(Host host, vehicleClass vehicle)
	{
		while (vehicle.currentSpeed < 3f) { host.Do("click gas"); Engine.Step(0.1f); }
		Frames(() => vehicle.currentBerth == 1, 10f);
		while (vehicle.currentSpeed > 0.4f) { host.Do("click stop"); Engine.Step(0.1f); }
		Frames(() => vehicle.currentBerth == 1, 0f);
	}

	// H-7: more places bring a premium order; a premium order is paid in bux; with coins short a gold order opens the shop.
	[Fact]
	public void TransportOrdersAddAPlaceChargeBuxAndOpenTheShopWhenCoinsAreShort()
	{
		var host = TestGame.Start("harbor");
		host.Do("click btn_transport");
		host.Do("click addPlaces");
		Assert.Contains("max_places \"5\"", host.Do("show gui_transport_orders(Clone)"));
		Assert.Equal(5, Host.FindActive("list").transform.childCount);
		host.Do("click premium");
		Assert.Contains("bux \"1901\"", host.Do("show panel_user_resources"));
		host.Do("click refresh");
		Assert.Equal(5, TestGame.HarborData<user_transport>().transportSlots.Count);
		Assert.Single(TestGame.HarborData<user_transport>().transportSlots, s => s.GetSlotStatus() == transportSlot.slotStatus.inTimer);

		TestGame.HarborData<user_resources>().res_gold_access = -1495; // coins spent elsewhere: 5 left
		host.Do("click ButtonsSelector/gold");
		Assert.Null(Host.FindActive("gui_transport_orders(Clone)"));
		host.Do("click gui_gold_shop(Clone)/close");
		Assert.Null(Host.FindActive("gui_gold_shop(Clone)"));
		Assert.Equal(5, TestGame.HarborData<user_resources>().res_gold_access);
	}


	// H-9: a recipe without its inputs in storage starts nothing; the iron recipe takes 8 ore and 5 s later gives 1 iron.
	[Fact]
	public void WorkshopRecipeTakesItsInputsAndFiveSecondsLaterStoresItsOutput()
	{
		var host = TestGame.Start("harbor");
		host.Do("click btn_crafting");
		host.Do("click start"); // wood: 15 logs, none in storage
		Assert.False(TestGame.HarborData<user_timers>().IsTimerExistByType(user_timers.timersTypes.craftingTimer));
		host.Do("click btn_crafting");
		Assert.Contains("name \"Iron\"", host.Do("show recipe(Clone)#2"));
		host.Do("click start#2");
		Assert.Null(Host.FindActive("gui_crafting(Clone)"));
		Assert.Equal(91, TestGame.Stored(elementClass.elementTypes.ore));
		Assert.Equal(0, TestGame.Stored(elementClass.elementTypes.iron));
		host.Do("wait 5.2");
		Assert.Equal(1, TestGame.Stored(elementClass.elementTypes.iron));
	}

	// H-10: the storage window shows the goods held against the capacity, and a cell per kind of goods.
	[Fact]
	public void StorageWindowShowsCountCapacityAndTheGoods()
	{
		var host = TestGame.Start("harbor");
		host.Do("click btn_storage");
		string window = host.Do("show gui_storage(Clone)");
		Assert.Contains("count \"134\"\n  totalspace \"48\"", window);
		Assert.Contains("title \"Iron Ore\"\n          count \"99\"", window);
		host.Do("click gui_storage(Clone)/close");
		Assert.Null(Host.FindActive("gui_storage(Clone)"));
	}


	// H-11 (a, c): the harbor list's shop panel buys Big Blue for 100 coins; Little Mule costs 38 bux, the third is refused;
	// the delivery ship comes in past the last berth with its 12 s timer.
	[Fact]
	public void HarborShopPanelBuysShipsAndTheDeliveryShipComesIn()
	{
		var host = TestGame.Start("harbor");
		host.Do("click plashka_add_ship(Clone)");
		host.Do("click gui_harbor_scroll_generate(Clone)/shop");
		Assert.Contains("name \"Big Blue\"", host.Do("show gui_shop(Clone)/shop_panel(Clone)#3"));
		host.Do("click buy#3");
		Assert.Equal("Big Blue", TestGame.OldRig().list_ships.Last().name);
		Assert.Equal(900, TestGame.OldRig().CheckCoins());
		for (int i = 0; i < 3; i++) host.Do("click buy#2");
		Assert.Equal(100 - 2 * 38, TestGame.OldRig().res_bux);
		Assert.Equal(6, TestGame.OldRig().list_ships.Count);
		host.Do("click gui_shop(Clone)/close");
		Assert.Null(Host.FindActive("gui_shop(Clone)"));

		host.Do("click btn_deliver");
		Assert.InRange(TestGame.HarborData<user_timers>().GetTimerValue(400), 11, 12);
		Assert.Equal(-0.5f + 11.36f * 2, Host.FindActive("ship_delivering(Clone)").transform.position.x, 3);
	}

	static string RepoRoot([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));

	// H-11 (b): the ship-shop scene reads its catalogue from Assets/Configs/shipsConfig.xml (from the start's working folder):
	// a strip item shows its ship; short of coins a coin pack is bought for bux; the ship is bought; home is scene 0 again.
	[Fact]
	public void ShipShopSceneShowsTheCatalogueSellsCoinPacksAndShipsAndGoesHome()
	{
		string cwd = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(RepoRoot());
		try
		{
			var host = TestGame.Start("harbor");
			host.Do("click btn_ship_shop");
			host.Do("wait 0.1");
			Assert.Equal(2, Engine.CurrentScene);
			Assert.Equal(new[] { "0", "2", "3", "4", "8" }, Host.FindActive("Content").GetComponentsInChildren<tk2dUILayout>().Select(l => l.name));
			host.Do("click 3");
			host.Do("wait 1.5");
			Assert.Contains("name \"Big Blue\"", host.Do("show info"));
			Assert.Contains("background [shop_plashka_selected]", host.Do("show Content/3"));

			var shop = GameObject.Find("_Control").GetComponent<shop_scene_control>();
			shop.res_coins = 50; // coins spent on other ships
			host.Do("click buy");
			host.Do("click gui_no_money(Clone)/plashka"); // 1500 coins for 2 bux
			host.Do("click gui_no_money(Clone)/gui_areyousure(Clone)/yes_button");
			host.Do("click gui_no_money(Clone)/close");
			Assert.Equal((1550, 98), (shop.res_coins, shop.res_bux));
			host.Do("click buy");
			host.Do("click yes_button");
			host.Do("wait 1.5");
			Assert.Equal("resources\n  coins \"1450\"\n  bux \"98\"", host.Do("show resources"));
			Assert.Equal("you_have \"1\"", host.Do("show you_have"));

			host.Do("click btn_home");
			host.Do("wait 0.1");
			Assert.Equal(0, Engine.CurrentScene);
			Assert.NotNull(Host.FindActive("btn_ship_shop"));
		}
		finally
		{
			Directory.SetCurrentDirectory(cwd);
		}
	}

	static float CameraX() => GameObject.Find("tk2dCamera").transform.position.x;

	// H-15: the camera snaps to whole berths (to berth index 1 at the start, to the next on the End debug key); the
	// ready-to-sail notification of berth index 1 brings the camera back to it; an open window blocks the camera.
	[Fact]
	public void CameraSnapsToBerthsANotificationFocusesItsBerthAndWindowsBlockTheCamera()
	{
		var host = TestGame.Start("harbor");
		Frames(() => TestGame.OldRig().currentBerth == 1, 2f);
		Assert.Equal(11.4f * 1.49f, CameraX(), 2);

		host.Do("click plashka_select_way(Clone)"); // the cargo ship at berth index 1: the cargo map blocks the scroll
		Assert.False(GameObject.Find("Content").GetComponent<camera_move_scroll>().enabled);
		host.Do("click new_cargo");
		host.Do("click Cargo_Item");
		Assert.True(GameObject.Find("Content").GetComponent<camera_move_scroll>().enabled);
		Engine.PressKey("End");
		Frames(() => TestGame.OldRig().currentBerth == 2, 2f);
		Assert.Equal(11.4f * 2.49f, CameraX(), 2);
		Assert.Equal(2, TestGame.OldRig().currentBerth);
		host.Do("click icon_ready_to_sail(Clone)");
		host.Do("wait 0.2");
		Assert.Equal(1.385f * 2 * 8.2f - 5.7f, CameraX(), 2);
		Assert.Null(Host.FindActive("icon_ready_to_sail(Clone)"));

		var panAndZoom = GameObject.Find("tk2dCamera").GetComponent<Com.LuisPedroFonseca.ProCamera2D.ProCamera2DPanAndZoom>();
		host.Do("click btn_storage");
		Assert.False(panAndZoom.enabled);
		host.Do("click gui_storage(Clone)/close");
		Assert.True(panAndZoom.enabled);
	}

	// H-16: a tap on the trash sends a helper, who walks there, cleans for 3 s, takes the trash away and shows his reward.
	[Fact]
	public void TappedTrashIsCleanedByAHelperWhoShowsAReward()
	{
		var host = TestGame.Start("harbor");
		host.Do("click trash");
		host.Do("wait 0.1");
		Assert.Contains("leg02 [helperleg]", host.Do("show helper(Clone)"));
		Frames(() => Host.FindActive("helper(Clone)/animated") != null, 3f);
		Assert.NotNull(Host.FindActive("trash"));
		Frames(() => Host.FindActive("trash") == null, 4f);
		Assert.NotNull(Host.FindActive("helper(Clone)/reward"));
	}

	// H-17: the gems offer window opens from its button, is checked as open, and closes.
	[Fact]
	public void GemsOfferWindowOpensIsCheckedAndCloses()
	{
		var host = TestGame.Start("harbor");
		var gmh = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();
		host.Do("click btn_action");
		Assert.NotNull(Host.FindActive("action_jems(Clone)"));
		Assert.True(gmh.CheckAction());
		Assert.False(GameObject.Find("Content").GetComponent<camera_move_scroll>().enabled);
		host.Do("click action_jems(Clone)/close");
		Assert.Null(Host.FindActive("action_jems(Clone)"));
		Assert.False(gmh.CheckAction());
	}


	// The cargo ship at berth index 1 takes a people trip, sped up; its four visitors go into the hall (coffee visitors once
	// served) and board the bus.
	static void VisitorsBoardTheBus(Host host)
	{
		foreach (var c in new[] { "berth1/plashka_select_way(Clone)", "new_ppl", "gui_order_ppl(Clone)", "plashka_sail_element(Clone)",
			"gui_speedup(Clone)", "yes_button", "plashka_collect_cargo(Clone)" })
			{ host.Do("click " + c); host.Do("wait 0.05"); }
		var hall = GameObject.Find("peopleControl").GetComponent<ppl_control>();
		hall.AddWishElement(ppl_control.humanStates.coffie); // coffee from elsewhere: every visitor can be served
		hall.AddWishElement(ppl_control.humanStates.coffie);
		host.Do("wait 0.1");
		while (Host.FindActive("wish_coffee(Clone)") != null && hall.GetWishElementCount(ppl_control.humanStates.coffie) > 0)
			host.Do("click wish_coffee(Clone)");
		Frames(() => Host.FindActive("wish_smile(Clone)") != null && Host.FindActive("peopleControl/char_men_basic(Clone)/wish_smile(Clone)") == null
			&& hall.GetPPlInHallCount() == 0, 90f);
		Assert.Equal(4, GameObject.Find("People_Spawner").GetComponent<ppl_spawner>().busNowPPl);
	}

	// The bus notification brings the bus, driven with the gas to the berth its dialog names, where 5 × that number is paid;
	// the camera comes to rest over that berth and its berth menu opens there. Returns the number shown.
	static int RideTheBus(Host host)
	{
		int coins = TestGame.OldRig().CheckCoins();
		host.Do("click icon_bus(Clone)");
		host.Do("wait 0.1");
		string dialog = host.Do("show bus_dialog(Clone)");
		int berth = int.Parse(dialog.Split('"')[1]);
		Assert.Equal("bus_dialog(Clone) []\n  berth \"" + berth + "\"", dialog);
		for (int i = 0; i < 60 && Host.FindActive("bus_reward") == null; i++) { host.Do("click bus_gas"); Engine.Step(0.3f); }
		Frames(() => Host.FindActive("bus_reward") == null, 2f);
		Assert.Equal(coins + 5 * berth, TestGame.OldRig().CheckCoins());
		for (int i = 0; i < 100; i++) Engine.Step(0.1f);
		float rest = CameraX();
		Engine.Step(1f);
		Assert.Equal(rest, CameraX(), 2);
		Assert.InRange(rest, 11f * (berth - 1), 11f * berth);
		host.Do("click btn_berth_menu");
		host.Do("click big_down_back");
		return berth;
	}

	// H-8: a people trip brings visitors to the bus, which takes them to the boarding berth; the four fill the passenger
	// ship, which sails, is sped up and pays; a second ride in the same run starts and pays; another bus is bought for
	// coins and one unlocked for bux, which falls short once: the no-money window closes.
	[Fact]
	public void BusBringsVisitorsFromTheHallToTheBoardingBerthAndBusesAreBoughtAndUnlocked()
	{
		var host = TestGame.Start("harbor");
		foreach (var c in new[] { "plashka_add_ship(Clone)", "place", "plashka_select_way(Clone)", "place_0", "start_button" })
			{ host.Do("click " + c); host.Do("wait 0.05"); } // berth index 0 boards people for the market
		VisitorsBoardTheBus(host);
		Assert.Equal(1, RideTheBus(host));
		Frames(() => Host.FindActive("berth0/plashka_sail(Clone)") != null, 5f);

		// The four fill the ship: they walk on board, it sails with its timer, sped up for bux, and pays its trip.
		host.Do("click berth0/plashka_sail(Clone)");
		Frames(() => Host.FindActive("gui_speedup(Clone)") != null, 10f);
		host.Do("click gui_speedup(Clone)");
		host.Do("click yes_button");
		Frames(() => Host.FindActive("berth0/plashka_reward(Clone)") != null, 10f);
		host.Do("click berth0/plashka_reward(Clone)");
		Assert.Equal(1005 + 10, TestGame.OldRig().CheckCoins());
		VisitorsBoardTheBus(host);
		int second = RideTheBus(host);

		host.Do("click btn_busses");
		host.Do("click place"); // the minibus, 300 coins
		host.Do("click yes_button");
		Assert.Equal(1015 + 5 * second - 300, TestGame.OldRig().CheckCoins());
		Assert.Equal(2, TestGame.OldRig().busType);
		Assert.NotNull(Host.FindActive("bus_mini(Clone)"));
		TestGame.OldRig().res_bux = 4; // bux spent elsewhere
		host.Do("click btn_busses");
		host.Do("click place#2"); // the school bus, locked until level 3: 5 bux at the trip's level 2
		host.Do("click yes_button");
		Assert.NotNull(Host.FindActive("gui_no_money(Clone)"));
		Assert.False(TestGame.OldRig().list_allBusses[2].unlocked);
		host.Do("click gui_no_money(Clone)/close");
		host.Do("wait 0.1");
		Assert.Null(Host.FindActive("gui_no_money(Clone)"));
	}
}
