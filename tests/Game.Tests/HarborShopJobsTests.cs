using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HarborShopJobsTests
{
	static T Data<T>() where T : Component => GameObject.Find("Harbor/DataControl").GetComponent<T>();

	static int Count(string name) => Engine.Roots.Count(r => r.name == name);

	// Waits in short steps until the game shows what the player waits for.
	static void WaitFor(Host host, Func<bool> done, float seconds = 8f)
	{
		for (float t = 0; !done() && t < seconds; t += 0.1f) host.Do("wait 0.1");
		Assert.True(done());
	}

	// The free order of the panel with the shortest delivery time (the slots are drawn at random): "free#n".
	static string QuickFreeOrder()
	{
		var free = Data<user_transport>().transportSlots.Where(s => s.GetType() == transportSlot.slotTypes.free).ToList();
		return "free#" + (free.FindIndex(s => s.GetDefaultSec() == 2) + 1);
	}

	// The panel shows the ready vehicle; it drives in to the parking place and the ride button appears.
	static void SendReadyVehicle(Host host)
	{
		host.Do("click btn_transport");
		Assert.Contains("R.E.A.D.Y.", host.Do("show gui_transport_orders(Clone)"));
		host.Do("click ready");
		WaitFor(host, () => Host.FindActive("btn_ride") != null, 6f);
		host.Do("click btn_ride");
	}

	// H-7: order a free vehicle, wait for it, drive it; back to parking returns its order; drive again onto berth 1 and unload.
	[Fact]
	public void TransportOrderDrivesAVehicleToTheBerthAndUnloadsItsPassengers()
	{
		var host = TestGame.Start("harbor");
		host.Do("click btn_transport");
		host.Do("click " + QuickFreeOrder());
		Assert.Contains("speedup", host.Do("show gui_transport_orders(Clone)"));
		host.Do("wait 2.2");
		host.Do("click close");
		SendReadyVehicle(host);

		// Back to parking: the vehicle leaves and its order is ready again with the same passengers.
		var vehicle = Data<user_transport>().transportStack.Single();
		host.Do("click gui_vehicle_cancel");
		host.Do("wait 0.1");
		Assert.Empty(Data<user_transport>().transportStack);
		Assert.Contains("btn_transport", host.Do("show GUIControl"));
		SendReadyVehicle(host);

		// Gas (each click a short push) up to berth 1, brake, unload: the passengers step onto the berth.
		vehicle = Data<user_transport>().transportStack.Single();
		int passengers = vehicle.pplOnVehicle, humans = Count("human(Clone)");
		host.Do("click gui_vehicle_unload"); // off the berths the unload button does nothing
		Assert.Equal(passengers, vehicle.pplOnVehicle);
		while (vehicle.currentSpeed < 1.5f) { host.Do("click gas"); host.Do("wait 0.02"); }
		WaitFor(host, () => vehicle.currentBerth == 0);
		while (vehicle.currentSpeed > 0.4f) { host.Do("click stop"); host.Do("wait 0.02"); }
		Assert.StartsWith("vehicle_berth(Clone) \"1\"", host.Do("show vehicle_berth(Clone)"));
		host.Do("click gui_vehicle_unload");
		Assert.Equal(humans + passengers, Count("human(Clone)"));
		Assert.Equal(vehicleClass.vehicleStates.goBack, vehicle.GetVehicleState());
		Assert.Equal(3, Data<user_transport>().transportSlots.Count);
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
		Assert.Equal(2000 - 99, Data<user_resources>().res_premium_access);
		host.Do("click refresh");
		Assert.Equal(5, Data<user_transport>().transportSlots.Count);
		Assert.Single(Data<user_transport>().transportSlots, s => s.GetSlotStatus() == transportSlot.slotStatus.inTimer);

		Data<user_resources>().res_gold_access = -1495; // coins spent elsewhere: 5 left
		host.Do("click ButtonsSelector/gold");
		Assert.Null(Host.FindActive("gui_transport_orders(Clone)"));
		host.Do("click gui_gold_shop(Clone)/close");
		Assert.Null(Host.FindActive("gui_gold_shop(Clone)"));
		Assert.Equal(5, Data<user_resources>().res_gold_access);
	}
}
