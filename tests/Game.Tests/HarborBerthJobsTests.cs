using System.Linq;
using UnityEngine;
using Xunit;

public class HarborBerthJobsTests
{
	static T Data<T>() where T : Component => GameObject.Find("Harbor/DataControl").GetComponent<T>();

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
		Assert.Equal(local_berthclass.berthStatuses.building, Data<user_berths>().userBerths[2].GetBerthStatus());
		Assert.Empty(Data<user_berths>().userBerthsStorage);
		host.Do("wait 4.3");
		host.Do("click popup_openBerth(Clone)");

		var berths = Data<user_berths>().userBerths;
		Assert.Equal(4, berths.Count);
		Assert.Equal(local_berthclass.berthTypes.stone, berths[2].GetBerthType());
		Assert.Equal(local_berthclass.berthStatuses.empty, berths[2].GetBerthStatus());
		Assert.Equal(local_berthclass.berthStatuses.sale, berths[3].GetBerthStatus());
		Assert.Equal(new[] { "berth_wooden(Clone)", "berth_wooden(Clone)", "berth_stone(Clone)", "berth_forSale(Clone)" }, Berths());
		Assert.Contains("reputation \"350\"", host.Do("show popup_createBerth(Clone)"));
		Assert.Equal(3, Engine.Roots.Count(r => r.name == "popup_add_ship(Clone)"));
	}

	static controlScript CS() => GameObject.Find("_Control").GetComponent<controlScript>();

	// H-2: the sign -> dialog -> selector -> the stone berth for 50 + 20 coins -> yes -> the 25 s site, sped up for bux -> open.
	[Fact]
	public void OlderRigBuysABerthForCoinsSpeedsUpItsBuildAndOpensIt()
	{
		var host = TestGame.Start("harbor");
		var cS = CS();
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
		var cS = CS();
		host.Do("click create_berth");
		host.Do("click build");
		host.Do("click place");
		Assert.Equal(100 - (10 - 1) * 5, cS.res_bux);
		host.Do("click place");
		Assert.Equal(1, cS.buildingBerthType);
		Assert.NotNull(GameObject.Find("berth_building(Clone)"));

		host = TestGame.Start("harbor");
		cS = CS();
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
		Assert.Equal(shipClass.shipStates.inBerth, Data<user_ships>().GetShipByID(0).currentState);
		Assert.Equal(0, Data<user_ships>().GetBerthID(0));
		Assert.NotNull(GameObject.Find("Harbor/ships/casual_05_river(Clone)"));
		Assert.NotNull(GameObject.Find("GUIControl/popup_start_trip(Clone)"));

		var cS = CS();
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
}
