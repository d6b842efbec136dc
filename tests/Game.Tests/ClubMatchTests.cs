// The Club jobs into, through and out of the match (F-8 to F-12), clicked and tapped as a player does through the start's
// scenes. A match is played frame by frame (0.02 s) with the game's own timing; where a test needs a win, it moves the match
// clock (MatchControl's own field) to half time and to the end once the user leads.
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

	static string State() => Field(Match(), "state").ToString();

	static string Text(string path) => GameObject.Find(path).GetComponent<tk2dTextMesh>().text;

	static ActiveButtonLogic[] Bars() => GameObject.Find("tk2dCamera").GetComponentsInChildren<ActiveButtonLogic>();

	static bool InWindow(ActiveButtonLogic bar)
	{
		float x = ((Transform)Field(bar, "pointer")).localPosition.x;
		return x > ((Transform)Field(bar, "startPos")).localPosition.x + 0.05f && x < ((Transform)Field(bar, "stopPos")).localPosition.x;
	}

	// One frame as a player plays it: a tap while the match waits for one, a tap when a timing bar's pointer is in its window.
	static void PlayFrame()
	{
		if (State() == "waitingForStart" || Bars().Any(InWindow)) Engine.Tap();
		Engine.Step(0.02f);
		if (Engine.CurrentScene == 1) Assert.Empty(Engine.Exceptions);
	}

	// Plays the match until it loads the home scene (a draw: ends it while the scores are level), then runs the home's
	// start-up; returns the result it wrote.
	static int PlayToTheEnd(bool draw = false)
	{
		for (int frame = 0; frame < 20000 && Engine.CurrentScene == 1; frame++)
		{
			if (State() == "play" && (draw ? Match().GetScore() == Match().GetEnemyScore() : Match().GetScore() > Match().GetEnemyScore()))
				SceneKit.Set(Match(), "miliseconds", (bool)Field(Match(), "isSecondHalf") ? 90f : 45f);
			PlayFrame();
		}
		Assert.Equal(0, Engine.CurrentScene);
		int result = PlayerPrefs.GetInt("matchresult");
		Engine.Step(0.02f);
		Assert.Empty(Engine.Exceptions);
		return result;
	}

	static int Count(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

	// F-8: a slot lists the free players of its line (locked and busy ones left out); the one picked takes the slot, the team
	// power and the top bar's rating rise, and the line-up is saved.
	[Fact]
	public void F8_APlayerPutInASlotJoinsTheLineUpAndRaisesTheRating()
	{
		var host = TestGame.StartClub(("tutor_myTeam", 1));
		host.Do("click button_team(Clone)");
		Assert.Contains("power \"0\"", host.Do("show teamWindow(Clone)"));
		host.Do("click def3");
		string free = host.Do("show scroll");
		Assert.Contains("name \"Cortney\"", free);
		Assert.DoesNotContain("Rivaldo", free);
		host.Do("click player(Clone)");
		Assert.Contains("title \"Cortney\"", host.Do("show def3"));
		Assert.Contains("power \"1\"", host.Do("show teamWindow(Clone)"));
		Assert.Contains("teamRating \"1\"", host.Do("show resourcePanel(Clone)"));
		host.Do("click def0");
		Assert.DoesNotContain("Cortney", host.Do("show scroll"));
		host.Do("click close");
		Assert.Null(Host.FindActive("teamWindow(Clone)"));

		host.Do("pause");
		host = TestGame.Start("club", freshPrefs: false);
		host.Do("click button_team(Clone)");
		Assert.Contains("title \"Cortney\"", host.Do("show def3"));
	}

	// F-9: three friendly matches, easy, medium and hard, whose power follows the players' rating; a tired line-up opens the
	// line-up instead; once it is mended the easy match starts: its opponent and ratings go to the match scene.
	[Fact]
	public void F9_AFriendlyMatchStartsTheMatchSceneButATiredTeamOpensTheLineUp()
	{
		var host = TestGame.StartClub(("tutor_friendlyMatches", 1), ("tutor_myTeam", 1), ("10unlocked", 1), ("10level", 1), ("10energy", 0), ("linedef3", 10));
		host.Do("click button_friendly(Clone)");
		var matches = ClubScenes.Data.GetComponent<UsersMatches>().friendlyMatches;
		var teams = ClubScenes.Data.GetComponent<UsersEnemyTeams>();
		int rating = ClubScenes.Root.GetComponentInChildren<PlayersConrol>().GetPlayersRating(PlayersConrol.ratingTypes.medium);
		Assert.Equal(new[] { (int)(rating * 0.8f), rating, (int)(rating * 1.2f) }, matches.Select(m => m.GetDificultyPts()));
		Assert.Equal(new[] { EnemyTeam.difficultyTypes.easy, EnemyTeam.difficultyTypes.medium, EnemyTeam.difficultyTypes.hard },
			matches.Select(m => teams.GetTeamByID(m.GetEnemyTeamID()).GetDifficulty()));
		string window = host.Do("show friendlyWindow(Clone)");
		Assert.Equal(3, Count(window, "match(Clone)"));
		Assert.Contains("h \"5\"\n  m \"59\"", window);

		// Cortney has no energy left: the line-up opens with its warning.
		host.Do("click place");
		Assert.Equal(0, Engine.CurrentScene);
		string team = host.Do("show teamWindow(Clone)");
		Assert.Contains("attention", team);
		Assert.DoesNotContain("help", team);
		Assert.Contains("energy \"0\"", host.Do("show def3"));
		host.Do("click def3");
		host.Do("click player(Clone)"); // the only free defender is the empty player
		host.Do("click close");

		host.Do("click button_friendly(Clone)");
		host.Do("click place");
		Assert.Equal(1, Engine.CurrentScene);
		EnemyTeam easy = teams.GetTeamByID(matches[0].GetEnemyTeamID());
		Assert.Equal(1001, PlayerPrefs.GetInt("selectedMatch"));
		Assert.Equal(easy.GetID(), PlayerPrefs.GetInt("selectedTeam"));
		Assert.Equal(matches[0].GetDificultyPts(), PlayerPrefs.GetInt("selectedEnemyRating"));
		Engine.Step(0.02f);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal(easy.GetName(), GameObject.Find("_SceneControl/Data").GetComponent<UsersEnemyTeams>().currentEnemyTeam.GetName());
	}

	// F-10: the world tour's first match; its win moves the story to step 1, whose match waits for a 6-hour cooldown that
	// premium speeds up (1 a started 10 minutes); then it can start.
	[Fact]
	public void F10_AWonStoryMatchMovesTheStoryOnAndTheNextWaitsForItsCooldown()
	{
		var host = TestGame.StartClub(("tutor_storyMatches", 1), ("premium", 100));
		host.Do("click button_tournament(Clone)");
		Assert.Equal("current", Text("step0/state"));
		Assert.Null(Host.FindActive("storyWindow(Clone)/timer"));
		host.Do("click start");
		Assert.Equal(1, Engine.CurrentScene);
		Assert.Equal(0, PlayerPrefs.GetInt("selectedMatch"));
		Assert.Equal((int)EnemyTeam.teamTypes.KingsUnited, PlayerPrefs.GetInt("selectedTeamType"));
		Assert.Equal(2, PlayToTheEnd());

		host.Do("click message_winned(Clone)/close");
		host.Do("click button_tournament(Clone)");
		Assert.Equal("passed", Text("step0/state"));
		Assert.Equal("current", Text("step1/state"));
		Assert.Null(Host.FindActive("storyWindow(Clone)/start"));
		Assert.Equal("36", Text("timer/skipCost"));
		host.Do("click speedup");
		Assert.Contains("premium \"64\"", host.Do("show resourcePanel(Clone)"));
		host.Do("click close");
		host.Do("click button_tournament(Clone)");
		host.Do("click start");
		Assert.Equal(1, Engine.CurrentScene);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedMatch"));
	}

	// F-11: the match as FriendlyMatchesControl.StartMatch opens it: a tap starts play; a bar tapped outside its window fails,
	// one tapped inside passes; half time swaps the sides; the end at 90 writes the result and goes home.
	[Fact]
	public void F11_ATapStartsPlayTheBarsDecideAndTheEndWritesTheResult()
	{
		LoadMatch();
		Assert.Equal("MadBuls", GameObject.Find("_SceneControl/Data").GetComponent<UsersEnemyTeams>().currentEnemyTeam.GetName());

		// Nothing moves until the tap.
		Transform striker = GameObject.FindGameObjectWithTag("atk1").transform;
		Vector3 kickOff = striker.position;
		Engine.Step(0.5f);
		Assert.Equal("waitingForStart", State());
		Assert.NotNull(GameObject.Find("helpText(Clone)"));
		Assert.Equal(kickOff, striker.position);
		Engine.Tap();
		for (int i = 0; i < 500 && Bars().Length == 0; i++) Engine.Step(0.02f);
		Assert.Equal("play", State());
		Assert.NotEqual(kickOff, striker.position);
		Assert.Equal("0", Text("min"));

		// The first bar is tapped as soon as it shows, before its window.
		var missed = (Transform)Field(Bars()[0], "targetWaypoint");
		Engine.Tap();
		Engine.Step(0.02f);
		Assert.Empty(Bars());
		Assert.False(missed.GetComponent<WaypointSelector>().isPassed);

		bool passed = false, halfTime = false, swapped = false;
		string score = "0", enemyScore = "0";
		for (int frame = 0; frame < 8000 && Engine.CurrentScene == 1; frame++)
		{
			var hit = Bars().Where(InWindow).Select(b => (Transform)Field(b, "targetWaypoint")).FirstOrDefault();
			halfTime |= GameObject.Find("msg_halfTime(Clone)") != null;
			swapped |= (bool)Field(GameObject.Find("_SceneControl/Angela").GetComponent<Angela>(), "isRotated");
			score = Text("playerScore");
			enemyScore = Text("enemyScore");
			PlayFrame();
			if (hit != null && Engine.CurrentScene == 1) passed |= hit.GetComponent<WaypointSelector>().isPassed;
		}

		Assert.Equal(0, Engine.CurrentScene);
		Assert.True(passed && halfTime && swapped);
		int goals = int.Parse(score), against = int.Parse(enemyScore);
		Assert.True(goals > 0);
		Assert.Equal(goals, PlayerPrefs.GetInt("score"));
		Assert.Equal(against, PlayerPrefs.GetInt("enemyScore"));
		Assert.Equal(goals > against ? 2 : goals == against ? 1 : 0, PlayerPrefs.GetInt("matchresult"));
		Assert.Equal(1, PlayerPrefs.GetInt("decreaseEnergy"));
	}

	// F-11: a goal scored as the first half runs out, while its fade is still going, counts once the fade is over.
	[Fact]
	public void F11_AGoalAsTheHalfRunsOutCountsAfterItsFade()
	{
		LoadMatch();
		Engine.Tap();
		for (int i = 0; i < 500 && State() != "play"; i++) Engine.Step(0.02f);
		Match().SetEvent(MatchControl.gameEvents.goal);
		SceneKit.Set(Match(), "miliseconds", 45f);
		for (int i = 0; i < 500 && State() == "play"; i++) Engine.Step(0.02f);
		Assert.Equal("waitingForStart", State());
		Assert.Equal("1", Text("playerScore"));
		Assert.Empty(Engine.Exceptions);
	}

	static void LoadMatch()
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
	}

	// F-12: back home after a won friendly: the message shows the award (500 gold), its video finds no ad ready, closing it
	// collects the award; the line-up has lost energy; the played match shows its result until the three are renewed.
	[Fact]
	public void F12_TheWinMessageGivesItsAwardOnClosingAndTheLineUpIsTired()
	{
		var host = TestGame.StartClub(("tutor_myTeam", 1), ("tutor_friendlyMatches", 1));
		host.Do("click button_team(Clone)");
		foreach (string slot in new[] { "goalkeeper", "def0", "mid0" })
		{
			host.Do("click " + slot);
			host.Do("click player(Clone)");
		}
		host.Do("click close");
		host.Do("click button_friendly(Clone)");
		host.Do("click place");
		Assert.Equal(2, PlayToTheEnd());

		string message = host.Do("show message_winned(Clone)");
		Assert.Contains("count \"500\"", message);
		Assert.DoesNotContain("award2", message);
		host.Do("click video");
		Assert.NotNull(Host.FindActive("message_winned(Clone)"));
		Assert.Contains("gold \"500\"", host.Do("show resourcePanel(Clone)"));
		host.Do("click message_winned(Clone)/close");
		Assert.Null(Host.FindActive("message_winned(Clone)"));
		Assert.Contains("gold \"1000\"", host.Do("show resourcePanel(Clone)"));

		host.Do("click button_team(Clone)");
		Assert.Contains("energy \"9\"", host.Do("show def0"));
		host.Do("click close");

		host.Do("click button_friendly(Clone)");
		string window = host.Do("show friendlyWindow(Clone)");
		Assert.Contains("matchWinned(Clone)", window);
		Assert.Equal(2, Count(window, "match(Clone)"));
		host.Do("click close");
		host = TestGame.ComeBackLater(host, Timer.timerTypes.friendlyMatches, 6 * 3600);
		host.Do("click button_friendly(Clone)");
		Assert.Equal(3, Count(host.Do("show friendlyWindow(Clone)"), "match(Clone)"));
	}

	// F-7: a drawn friendly's award holds a card pack; closing the message deals it face down (team rating 0: only Barry's
	// card is open, so the three are his, one card with the count); a click turns it, the next takes it into the collection.
	[Fact]
	public void F7_ADrawnMatchDealsACardPackTurnedOneByOneIntoTheCollection()
	{
		var host = TestGame.StartClub(("tutor_friendlyMatches", 1));
		host.Do("click button_friendly(Clone)");
		host.Do("click place");
		Assert.Equal(1, PlayToTheEnd(draw: true));

		Assert.Contains("count \"3\"", host.Do("show message_draw(Clone)/award3"));
		host.Do("click message_draw(Clone)/close");
		string card = host.Do("show wonCard(Clone)");
		Assert.Contains("name \"Barry\"", card);
		Assert.Contains("count \"3\"", card);
		Assert.Equal(180f, GameObject.Find("wonCard(Clone)").transform.eulerAngles.y, 2);
		host.Do("click wonCard(Clone)");
		Assert.Equal(0f, GameObject.Find("wonCard(Clone)").transform.eulerAngles.y, 2);
		UserCards cards = ClubScenes.Data.GetComponent<UserCards>();
		Assert.False(cards.IsSlotExist(0));
		host.Do("click wonCard(Clone)");
		Assert.Null(Host.FindActive("wonCard(Clone)"));
		Assert.Null(Host.FindActive("cardsHelp(Clone)"));
		Assert.Equal(3, cards.GetCardSlotByCardID(0).GetCurrentCount());

		// The next pack shows only its own card.
		ClubScenes.Root.GetComponentInChildren<ResourcesControl>().TryAddResources(Resource.resourcesTypes.cards, 1);
		Assert.Contains("count \"1\"", host.Do("show wonCard(Clone)"));
	}
}
