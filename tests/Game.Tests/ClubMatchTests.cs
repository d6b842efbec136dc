using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ClubMatchTests
{
	static object Field(object o, string name) =>
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

	static MatchControl Match() => GameObject.Find("_SceneControl/MatchControl").GetComponent<MatchControl>();

	static string Label(string name) => GameObject.Find(name).GetComponent<tk2dTextMesh>().text;

	/// <summary>
	/// One frame of 0.02 s as a player plays it: a tap when a timing bar's pointer is inside its window (between start and stop),
	/// a tap while the match waits for one and no bar is left on screen.
	/// </summary>
	static void PlayFrame()
	{
		var bars = GameObject.Find("tk2dCamera").GetComponentsInChildren<ActiveButtonLogic>();
		if (Field(Match(), "state").ToString() == "waitingForStart" && bars.Length == 0) Engine.Tap();
		foreach (var bar in bars)
		{
			float x = ((Transform)Field(bar, "pointer")).localPosition.x;
			if (x > ((Transform)Field(bar, "startPos")).localPosition.x + 0.05f && x < ((Transform)Field(bar, "stopPos")).localPosition.x) Engine.Tap();
		}
		Engine.Step(0.02f);
	}

	// F-11: the match as FriendlyMatchesControl.StartMatch opens it: a tap starts play, the timing bars are hit, half time
	// swaps the sides, the end at 90 writes the result and goes home.
	[Fact]
	public void F11_ATapStartsPlayHitBarsScoreAndTheEndWritesTheResult()
	{
		TestGame.FreshPrefs();
		Debug.quiet = true;
		PlayerPrefs.SetInt("selectedTeam", 12);
		PlayerPrefs.SetInt("selectedTeamType", (int)EnemyTeam.teamTypes.MadBuls);
		PlayerPrefs.SetInt("selectedMatch", 1001);
		PlayerPrefs.SetInt("selectedRating", 20);
		PlayerPrefs.SetInt("selectedEnemyRating", 11);
		Engine.Reset();
		ClubScenes.Register();
		Engine.LoadScene(1);
		Engine.Step(0.02f);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal("MadBuls", GameObject.Find("_SceneControl/Data").GetComponent<UsersEnemyTeams>().currentEnemyTeam.GetName());

		// Nothing moves until the tap.
		Transform striker = GameObject.FindGameObjectWithTag("atk1").transform;
		Vector3 kickOff = striker.position;
		Engine.Step(0.5f);
		Assert.Equal(MatchControl.matchStates.waitingForStart, Field(Match(), "state"));
		Assert.NotNull(GameObject.Find("helpText(Clone)"));
		Assert.Equal(kickOff, striker.position);
		Engine.Tap();
		for (int i = 0; i < 50; i++) Engine.Step(0.02f);
		Assert.Equal(MatchControl.matchStates.play, Field(Match(), "state"));
		Assert.NotEqual(kickOff, striker.position);
		Assert.Equal("0", Label("min"));

		bool halfTime = false, swapped = false, barHit = false;
		string score = "0", enemyScore = "0";
		for (int frame = 0; frame < 8000 && Engine.CurrentScene == 1; frame++)
		{
			barHit |= GameObject.Find("tk2dCamera").GetComponentsInChildren<ActiveButtonLogic>().Length > 0;
			halfTime |= GameObject.Find("msg_halfTime(Clone)") != null;
			swapped |= (bool)Field(GameObject.Find("_SceneControl/Angela").GetComponent<Angela>(), "isRotated");
			score = Label("playerScore");
			enemyScore = Label("enemyScore");
			PlayFrame();
			if (Engine.CurrentScene == 1) Assert.Empty(Engine.Exceptions);
		}

		Assert.Equal(0, Engine.CurrentScene);
		Assert.True(barHit && halfTime && swapped);
		int goals = int.Parse(score), against = int.Parse(enemyScore);
		Assert.True(goals > 0);
		Assert.Equal(goals, PlayerPrefs.GetInt("score"));
		Assert.Equal(against, PlayerPrefs.GetInt("enemyScore"));
		Assert.Equal(goals > against ? 2 : goals == against ? 1 : 0, PlayerPrefs.GetInt("matchresult"));
		Assert.Equal(1, PlayerPrefs.GetInt("decreaseEnergy"));
	}
}
