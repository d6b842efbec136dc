/*
 * Tests the Club's player XP, match energy and countdown rules by building the game's data holders
 * by hand and driving its own loader, saver and controllers over PlayerPrefs. Each test gets its
 * own fresh prefs file, deleted in Dispose, and a reset engine. LoadedData calls LoadData last,
 * after every holder and controller is in place.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the Club's Player and Timer hold, reached through the game's own loader, saver and
/// controllers on a hand-built data object.
/// </summary>
public class ClubPlayerRulesTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts on its own fresh prefs file.
	/// </summary>
	private readonly string prefsFile = TestGame.FreshPrefs();

	public ClubPlayerRulesTests()
	{
		Debug.quiet = true;
		Engine.Reset();
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
	}

	/// <summary>The home base's data object with its holders and a sibling with the save/load controllers.</summary>
	private static GameObject LoadedData()
	{
		var root = SceneKit.Obj("scene");
		var data = SceneKit.Obj("data", root);
		data.AddComponent<Users_resources>();
		data.AddComponent<UserTimers>();
		data.AddComponent<UserPlayers>();
		data.AddComponent<UsersTeam>();
		data.AddComponent<UserCards>();
		data.AddComponent<UserCells>();
		data.AddComponent<UserModules>();
		data.AddComponent<UserBuildings>();
		data.AddComponent<UserGoods>();
		data.AddComponent<UsersEnemyTeams>();
		data.AddComponent<UsersMatches>();
		data.AddComponent<UserTutorials>();
		var control = SceneKit.Obj("control", root);
		SceneKit.Add<SaveControl>(control, "dataObj", data.transform);
		SceneKit.Add<PlayersConrol>(control, "dataObj", data);
		SceneKit.Add<SaveLoadControl>(control, "dataObj", data).LoadData();
		return data;
	}

	private static Player PlayerOf(GameObject data, int id)
	{
		return data.GetComponent<UserPlayers>().GetPlayerByID(id);
	}

	[Fact]
	public void TrainingXpLevelsUpAndSurvivesSaveAndLoad()
	{
		GameObject data = LoadedData();
		var players = data.transform.parent.GetComponentInChildren<PlayersConrol>();

		players.IncreaseXP(13, 10); // level 1 needs 10: level 2 with 3 of 20
		data.transform.parent.GetComponentInChildren<SaveControl>().SaveMainData();

		// The engine is reset between saving and loading, so the second LoadedData can only get
		// player 10 from what SaveMainData wrote.
		Engine.Reset();
		Player loaded = PlayerOf(LoadedData(), 10);
		Assert.Equal(2, loaded.GetLevel());
		Assert.Equal(3, loaded.GetXP());
		Assert.Equal(20, loaded.GetTargetXP());
		// 3 held plus 17 reaches the target of 20; 16 gives 19, one short.
		Assert.True(loaded.TestLevelUp(17));
		Assert.False(loaded.TestLevelUp(16));
	}

	[Fact]
	public void MatchEnergyCostIsTakenFromLineUpAndStopsAtZero()
	{
		// These keys are written before LoadedData so that LoadData reads them: players 10 and 20
		// are in the line-up, and player 10 is unlocked at level 1 with 1 energy.
		PlayerPrefs.SetInt("linedef3", 10);
		PlayerPrefs.SetInt("linemid0", 20);
		PlayerPrefs.SetInt("10unlocked", 1);
		PlayerPrefs.SetInt("10level", 1);
		PlayerPrefs.SetInt("10energy", 1);
		PlayerPrefs.SetInt("decreaseEnergy", 2); // left by a story match

		GameObject data = LoadedData();

		// Player 10 had 1 energy and the cost is 2, so the result stops at 0 instead of going to
		// -1.
		Assert.Equal(0, PlayerOf(data, 10).GetEnergy());
		Assert.Equal(PlayerOf(data, 20).GetMaxEnergy() - 2, PlayerOf(data, 20).GetEnergy());
		Assert.Equal(PlayerOf(data, 0).GetMaxEnergy(), PlayerOf(data, 0).GetEnergy()); // not in the line-up
		// The pending cost's key is deleted once the load has applied it.
		Assert.False(PlayerPrefs.HasKey("decreaseEnergy"));
	}

	[Fact]
	public void CountdownShowsTheSecondsLeftOfItsTimer()
	{
		var data = SceneKit.Obj("data");
		var timers = data.AddComponent<UserTimers>();
		// The extra half second keeps the display at 3725 whole seconds after the 0.02 s step.
		timers.CreateTimer(4, DateTime.Now.AddHours(-1), DateTime.Now.AddSeconds(3725.5), Timer.timerTypes.relaxZone, 8);
		var view = SceneKit.Obj("countdown");
		var texts = new tk2dTextMesh[3];
		// This makes one text mesh for each of "h", "m" and "s", which are set as UpdateTimer's
		// fields of the same names.
		for (int i = 0; i < 3; i++) texts[i] = SceneKit.Obj("hms"[i].ToString(), view).AddComponent<tk2dTextMesh>();
		var countdown = SceneKit.Add<UpdateTimer>(view, "h", texts[0].transform, "m", texts[1].transform, "s", texts[2].transform);

		countdown.StartVisualTimer(data.transform, 4);
		Engine.Step(0.02f);

		Assert.Equal(new[] { "1", "2", "5" }, Array.ConvertAll(texts, t => t.text)); // 3725 s = 1 h 2 m 5 s
	}
}
