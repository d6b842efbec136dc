using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The Club home base's buildings (F-1 to F-5): coins collector, farm, speed-ups, relax zone and gym, through the clicks a
// player makes. A wait is the player coming back later: the game saves on pause and the next start finds its timers over.
public class ClubBuildingJobsTests
{
	// A start on PlayerPrefs that hold what an earlier session saved.
	static Host Start(params (string key, int value)[][] saved) => TestGame.StartClub(saved.SelectMany(keys => keys).ToArray());

	static string Resources(Host host) => host.Do("show resourcePanel(Clone)");

	static readonly (string, int)[] TutorialsPassed = { ("tutor_farmOpening", 1), ("tutor_relaxOpening", 1), ("tutor_traincenterOpening", 1) };

	// A player tired by matches, as the save keeps him.
	static (string, int)[] Tired(int id, int energy) => new[] { (id + "unlocked", 1), (id + "level", 1), (id + "energy", energy) };

	// F-1: nothing grown yet is nothing to collect; ten minutes later the collector holds 300 coins, and collecting restarts it.
	[Fact]
	public void CoinsCollectorPaysWhatGrewSinceItsTimerStartedAndStartsAgain()
	{
		var host = TestGame.Start("club");
		host.Do("click popup_coins(Clone)");
		Assert.Contains("gold \"500\"", Resources(host));

		host = TestGame.ComeBackLater(host, Timer.timerTypes.coinsCollector, 600);
		Assert.Contains("coins \"300\"", host.Do("show popup_coins(Clone)"));
		host.Do("click popup_coins(Clone)");
		Assert.Contains("gold \"800\"", Resources(host));
		Assert.Contains("coins \"0\"", host.Do("show popup_coins(Clone)"));
	}

	// F-2: the farm's tutorial, then the small pack (10 gold, 5 minutes); 5 minutes later its 5 crates; too little gold orders nothing.
	[Fact]
	public void FarmOrderPaysItsGoldAndGivesItsCratesOnceItsTimeIsOver()
	{
		var host = TestGame.Start("club");
		host.Do("click popup_startFarm(Clone)");
		host.Do("click next");
		host.Do("click next");
		host.Do("click popup_startFarm(Clone)");
		Assert.Contains("recipeName \"Small pack\"", host.Do("show farmWindow(Clone)"));
		host.Do("click place");
		Assert.Contains("gold \"490\"", Resources(host));
		Assert.Contains("loader", host.Do("show building_farm(Clone)"));

		host = TestGame.ComeBackLater(host, Timer.timerTypes.farmTimer, 300);
		Assert.Contains("crates \"5\"", host.Do("show popup_farmReady(Clone)"));
		host.Do("click popup_farmReady(Clone)");
		Assert.Contains("crates \"55\"", Resources(host));
		Assert.Contains("door", host.Do("show building_farm(Clone)"));

		host = Start(new[] { ("gold", 5), ("tutor_farmOpening", 1) });
		host.Do("click popup_startFarm(Clone)");
		host.Do("click place");
		Assert.Contains("gold \"5\"", Resources(host));
		host.Do("show popup_startFarm(Clone)");
	}

	static int Premium(Host host) => int.Parse(Resources(host).Split("premium \"")[1].Split('"')[0]);

	static int Shown(string tree, string name) => int.Parse(tree.Split(name + " \"")[1].Split('"')[0]);

	// F-3: the farm, a relax slot and a gym slot each end at once for the premium their window shows (1 per started 10 minutes);
	// with too little premium the premium shop opens instead.
	[Fact]
	public void EachTimerEndsAtOnceForThePremiumItsWindowShows()
	{
		var host = Start(TutorialsPassed, Tired(0, 3));
		host.Do("click popup_startFarm(Clone)");
		host.Do("click place"); // 5 minutes
		Assert.Equal(1, Shown(host.Do("show popup_speedupFarm(Clone)"), "skipcost"));
		host.Do("click popup_speedupFarm(Clone)");
		host.Do("wait 0.05");
		Assert.Equal(19, Premium(host));
		host.Do("show popup_farmReady(Clone)");

		host.Do("click popup_relax(Clone)");
		host.Do("click player(Clone)");
		host.Do("click relax45"); // 90 minutes
		Assert.Equal(9, Shown(host.Do("show slot0"), "skip"));
		host.Do("click slot0");
		host.Do("wait 0.05");
		Assert.Equal(10, Premium(host));
		Assert.Contains("energyValue \"10\"", host.Do("show player(Clone)"));
		host.Do("click close");

		host.Do("click popup_training(Clone)");
		host.Do("click player(Clone)");
		host.Do("click relax20"); // 1 hour
		Assert.Equal(6, Shown(host.Do("show slot0"), "skip"));
		host.Do("click slot0");
		host.Do("wait 0.05");
		Assert.Equal(4, Premium(host));
		Assert.Contains("free", host.Do("show slot0"));

		// Premium short: the big pack's 2 hours cost 12; the premium shop opens and the farm keeps working.
		host.Do("click popup_farmReady(Clone)");
		host.Do("click popup_startFarm(Clone)");
		host.Do("click place#3");
		host.Do("click popup_speedupFarm(Clone)");
		host.Do("wait 0.05");
		host.Do("show premiumShop(Clone)");
		Assert.Equal(4, Premium(host));
		Assert.Contains("skipcost \"12\"", host.Do("show popup_speedupFarm(Clone)"));
	}

	// F-4: the pool's tutorial; Barry (3 energy) rests fast (1 crate, 3 minutes), slot 1 is unlocked for 250 premium and
	// Cortney (0 energy) rests long there (8 crates, 90 minutes); back after the rests +5 and +30 (up to the max 10); with no
	// crates left the no-crates panel shows.
	[Fact]
	public void RelaxZoneRestsTiredPlayersForCratesInSlotsUnlockedForPremium()
	{
		var host = Start(new[] { ("crates", 9), ("premium", 300) }, Tired(0, 3), Tired(10, 0));
		host.Do("click popup_relax(Clone)");
		host.Do("click next");
		host.Do("click next");
		host.Do("click popup_relax(Clone)");
		host.Do("click player(Clone)");
		Assert.Contains("name \"Barry\"", host.Do("show selectTime"));
		host.Do("click relax20");
		Assert.Contains("level \"Barry\"", host.Do("show slot0"));
		host.Do("click slot1");
		Assert.Contains("premium \"50\"", Resources(host));
		host.Do("click popup_relax(Clone)");
		host.Do("click player(Clone)#2");
		host.Do("click relax45");
		Assert.Contains("h \"1\"", host.Do("show slot1"));
		Assert.Contains("crates \"0\"", Resources(host));

		host = TestGame.ComeBackLater(host, Timer.timerTypes.relaxZone, 90 * 60);
		host.Do("click popup_relax(Clone)");
		Assert.Contains("energyValue \"8\"", host.Do("show player(Clone)"));
		Assert.Contains("energyValue \"10\"", host.Do("show player(Clone)#2"));
		host.Do("click player(Clone)");
		host.Do("click relax20");
		host.Do("show noCrates");
		host.Do("click cancel");
		Assert.Contains("free", host.Do("show slot0"));
	}

	// F-5: the gym's tutorial; the long training (800 crates) is too dear, the fast one costs Barry's level in crates and
	// takes an hour; back an hour later his form gives him the gym's 2 XP; a place, the gym's level and slot 1 are bought.
	[Fact]
	public void GymTrainsAPlayerForCratesAndGivesHisXpWhenTheTrainingIsOver()
	{
		var host = Start(new[] { ("premium", 1030) });
		host.Do("click popup_training(Clone)");
		host.Do("click next");
		host.Do("click next");
		host.Do("click popup_training(Clone)");
		host.Do("click player(Clone)");
		Assert.Contains("value \"800\"", host.Do("show relax45"));
		host.Do("click relax45");
		host.Do("show noCrates");
		host.Do("click cancel");
		host.Do("click player(Clone)");
		host.Do("click relax20");
		Assert.Contains("level \"Barry\"", host.Do("show slot0"));
		Assert.Contains("crates \"49\"", Resources(host));

		host = TestGame.ComeBackLater(host, Timer.timerTypes.trainCenter, 3600);
		host.Do("click popup_training(Clone)");
		Assert.Contains("playerName \"Barry\"", host.Do("show upgradePlayer(Clone)"));
		host.Do("click tranning");
		Assert.Contains("xpValue \"2\"", host.Do("show player(Clone)"));

		host.Do("click addSlot");
		Assert.Contains("maxPlaces \"3\"", host.Do("show gymWindow(Clone)"));
		host.Do("click upgrade");
		Assert.Contains("premium \"1000\"", Resources(host));
		host.Do("click slot1");
		Assert.Contains("premium \"0\"", Resources(host));
		host.Do("click popup_training(Clone)");
		Assert.Contains("free", host.Do("show slot1"));
	}
}
