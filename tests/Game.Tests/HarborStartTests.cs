using System.Linq;
using UnityEngine;
using Xunit;

public class HarborStartTests
{
	[Fact]
	public void HarborStartsWithThePresetBerthsPopupsAndResources()
	{
		var host = TestGame.Start("harbor");
		Assert.Empty(Engine.Exceptions);

		// Two empty wooden berths with an add-ship popup each, and a plot for sale with its price.
		Assert.Equal(new[] { "berth_wooden(Clone)", "berth_wooden(Clone)", "berth_forSale(Clone)" },
			Engine.Roots.Select(r => r.name).Where(n => n.StartsWith("berth_")));
		var addShip = Engine.Roots.Where(r => r.name == "popup_add_ship(Clone)").Select(r => r.GetComponent<tk2dButtonParam>()).ToList();
		Assert.Equal(new[] { 0, 1 }, addShip.Select(b => b.param));
		Assert.All(addShip, b => Assert.Equal("AddShipInBerth", b.messageName));
		Assert.Equal("popup_createBerth(Clone) []\n  gold \"2000\"\n  reputation \"350\"", host.Do("show popup_createBerth(Clone)"));

		// The resource panel shows the preset gold and premium.
		Assert.Equal("panel_user_resources\n  coins \"1500\"\n  bux \"2000\"\n  rep \"0\"", host.Do("show panel_user_resources"));
	}
}
