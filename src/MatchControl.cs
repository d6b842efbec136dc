/*
 * Runs one match. It pairs each player and enemy record with its object on the field, lays out
 * start paths from a PathList, and drives a cycle: wait for a click, play, fade to black on an
 * event, then restart from new start points. Player and enemy items come in through
 * CreatingPlayersItem and CreatingEnemyItem, and the ball through SetBall, before PreparingMatch
 * builds the first layout. Update counts match time during play and raises the half-time and
 * end-of-match events. SetEvent starts a fade, and isBlacked then runs the matching handler while
 * the screen is black. Most handlers rebuild the paths from a new start point and wait for the
 * next click, while FinishMatch stores the outcome in PlayerPrefs and loads scene 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchControl : MonoBehaviour {

	[SerializeField]
	private Transform dataObj;

	[SerializeField]
	private Transform guiObj;

	/// <summary>
	/// Sent to UsersMatches.SetMatchResult in SaveResult; this class never assigns it, so it stays
	/// 0.
	/// </summary>
	private int matchID;

	/// <summary>
	/// Set through SetBall. PreparingMatch, WaitingForStart and ClearGameValues all read it, so
	/// SetBall must run before PreparingMatch.
	/// </summary>
	private Transform ball;

	/// <summary>
	/// While true, Update advances the fade to black every frame. SetEvent sets it and isBlacked
	/// clears it once the screen is black.
	/// </summary>
	private bool toBlack;
	/// <summary>
	/// Update reads this only while toBlack is false, and uses it to fade back in. isBlacked sets
	/// it after most handlers and clears it when the fade-in completes.
	/// </summary>
	private bool fromBlack;

	/// <summary>
	/// Set by HalfTime. It switches Update's time check from periodTime to twice periodTime.
	/// </summary>
	private bool isSecondHalf;
	/// <summary>
	/// Cleared only in StartPlaying, so a blocking event stays blocked through the fade, the
	/// restart and the wait for a click.
	/// </summary>
	private bool noDetections;

	private int playerScore;
	private int enemyScore;

	private float seconds;
	/// <summary>
	/// Play time in seconds, advanced only while state is play. It is never reset between halves,
	/// so with periodTime 45 half time fires at 45 and the end of the match at 90.
	/// </summary>
	[SerializeField]
	private float miliseconds;
	public int matchRealSeconds = 1;
	private float periodTime = 45.0f;

	/// <summary>
	/// Filled by CreatingPlayersItem. Every loop here that moves, starts, stops or clears players
	/// walks this list and enemyTeam.
	/// </summary>
	private List<PlayerItem> currentTeam = new List<PlayerItem>();
	private List<EnemyPlayerItem> enemyTeam = new List<EnemyPlayerItem>();

	/// <summary>
	/// Object returned by Angela.CreatePath and parented to this object. Its PathList supplies each
	/// position's path and the positions that start with the ball. RecreatePath replaces it.
	/// </summary>
	private GameObject pathRender;

	/// <summary>
	/// Start point for the next path build. Handlers set it through SetPositionPoints before
	/// calling ContinueFromNewPoints.
	/// </summary>
	fieldStartPoints currentStartPos;
	public enum fieldStartPoints {
		middle,
		right,
		left,
		rightCorner,
		mirrired_center,
		middleReversed,
		outLeft,
		userGoal,
		enemyMiddle,
		enemyGk
	}

	public enum gameEvents {
		goal,
		rightCorner,
		halfTime,
		endOfMatch,
		enemyGoal,
		outLeft,
		outGoal,
		enemyMiss
	}

	/// <summary>
	/// Last event accepted by SetEvent; isBlacked reads it once the screen is black.
	/// </summary>
	gameEvents currentEvent;

	private List<Player> currentTeamPlayers;

	public enum matchStates {
		goingToStart,
		play,
		paused,
		halfTime,
		recreatingPos,
		continuePlaying,
		waitingForStart
	}

	[SerializeField]
	matchStates state;

	Player.fieldPositions ballPos;

	/// <summary>
	/// Builds the opening layout from the middle start point. Both teams must already be
	/// registered, because the start moves only walk the current lists. The path object must also
	/// exist before SetBallToPlayer reads the ball holders from it.
	/// </summary>
	public void PreparingMatch() {
		UsersTeam myTeamDb = dataObj.GetComponentInChildren<UsersTeam>();

		Team myTeam = myTeamDb.GetTeam();

		currentTeamPlayers = myTeam.GetPlayers();

		currentStartPos = fieldStartPoints.middle;

		Angela angela = transform.parent.GetComponentInChildren<Angela>();
		pathRender = angela.CreatePath( currentStartPos ).gameObject;
		pathRender.transform.parent = this.transform;

		MovePlayersToStart();
		MoveEnemyPlayersToStart();

		PathList myPathList = pathRender.GetComponent<PathList>();

		SetBallToPlayer( myPathList.ballPos, myPathList.eBallPos);

		WaitingForStart();
	}

	/// <summary>
	/// Puts Update into its click-to-start branch and shows help text at the ball's position.
	/// </summary>
	public void WaitingForStart() {
		SetState(matchStates.waitingForStart);

		transform.parent.GetComponentInChildren<MainGuiControl>().ShowHelpText(ball.transform.position);
	}

	public void CreatingPlayersItem (Player player, GameObject playerRender) {
		PlayerItem newItem = new PlayerItem(player, playerRender);
		currentTeam.Add(newItem);
	}

	/// <summary>
	/// Gives each player's MoveOnPathScript the PathList path that matches its field position, then
	/// calls GoToStart. Only the goalkeeper case also passes the ball through SetBallPos. A
	/// position without its own case falls back to the goalkeeper path.
	/// </summary>
	void MovePlayersToStart() {
		PathList myPathList = pathRender.GetComponent<PathList>();

		foreach (PlayerItem item in currentTeam) {

			Player.fieldPositions playerPos = item.GetPlayer().GetFieldPosition();

			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();

			switch (playerPos) {
				case Player.fieldPositions.gk0:
					myScript.pathToFollow = myPathList.gk0;
					myScript.SetBallPos(ball);
					break;
				case Player.fieldPositions.def0:
					myScript.pathToFollow = myPathList.def0;
					break;
				case Player.fieldPositions.def1:
					myScript.pathToFollow = myPathList.def1;
					break;
				case Player.fieldPositions.def2:
					myScript.pathToFollow = myPathList.def2;
					break;
				case Player.fieldPositions.def3:
					myScript.pathToFollow = myPathList.def3;
					break;
				case Player.fieldPositions.mid0:
					myScript.pathToFollow = myPathList.mid0;
					break;
				case Player.fieldPositions.mid1:
					myScript.pathToFollow = myPathList.mid1;
					break;
				case Player.fieldPositions.mid2:
					myScript.pathToFollow = myPathList.mid2;
					break;
				case Player.fieldPositions.mid3:
					myScript.pathToFollow = myPathList.mid3;
					break;
				case Player.fieldPositions.atk0:
					myScript.pathToFollow = myPathList.atk0;
					break;
				case Player.fieldPositions.atk1:
					myScript.pathToFollow = myPathList.atk1;
					break;
				default:
					myScript.pathToFollow = myPathList.gk0;
					break;
			}

			myScript.GoToStart();
		}
	}

	/// <summary>
	/// Same mapping as MovePlayersToStart, using the enemy_ paths and EnemyPlayer positions.
	/// </summary>
	void MoveEnemyPlayersToStart() {
		PathList myPathList = pathRender.GetComponent<PathList>();

		foreach (EnemyPlayerItem item in enemyTeam) {

			EnemyPlayer.fieldPositions playerPos = item.GetPlayer().GetFieldPosition();

			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();

			switch (playerPos) {
			case EnemyPlayer.fieldPositions.gk0:
				myScript.pathToFollow = myPathList.enemy_gk0;
					myScript.SetBallPos(ball);
				break;
			case EnemyPlayer.fieldPositions.def0:
				myScript.pathToFollow = myPathList.enemy_def0;
				break;
			case EnemyPlayer.fieldPositions.def1:
				myScript.pathToFollow = myPathList.enemy_def1;
				break;
			case EnemyPlayer.fieldPositions.def2:
				myScript.pathToFollow = myPathList.enemy_def2;
				break;
			case EnemyPlayer.fieldPositions.def3:
				myScript.pathToFollow = myPathList.enemy_def3;
				break;
			case EnemyPlayer.fieldPositions.mid0:
				myScript.pathToFollow = myPathList.enemy_mid0;
				break;
			case EnemyPlayer.fieldPositions.mid1:
				myScript.pathToFollow = myPathList.enemy_mid1;
				break;
			case EnemyPlayer.fieldPositions.mid2:
				myScript.pathToFollow = myPathList.enemy_mid2;
				break;
			case EnemyPlayer.fieldPositions.mid3:
				myScript.pathToFollow = myPathList.enemy_mid3;
				break;
			case EnemyPlayer.fieldPositions.atk0:
				myScript.pathToFollow = myPathList.enemy_atk0;
				break;
			case EnemyPlayer.fieldPositions.atk1:
				myScript.pathToFollow = myPathList.enemy_atk1;
				break;
			default:
				myScript.pathToFollow = myPathList.enemy_gk0;
				break;
			}

			myScript.GoToStart();
		}
	}

	public void SetBall(Transform ball) {
		this.ball = ball;
	}

	/// <summary>
	/// On each team, hands the ball to every item whose field position equals the given one. If
	/// several items share that position, each of them gets it; if none matches, no one on that
	/// side does.
	/// </summary>
	public void SetBallToPlayer(Player.fieldPositions pos, EnemyPlayer.fieldPositions enemyPos) {
		foreach (PlayerItem item in currentTeam) {
			Player.fieldPositions pPos = item.GetPlayer().GetFieldPosition();
			if (item.GetPlayer().GetFieldPosition() == pos) {
				MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
				myScript.SetBall( ball );
			}
		}

		foreach (EnemyPlayerItem item in enemyTeam) {
			EnemyPlayer.fieldPositions pPos = item.GetPlayer().GetFieldPosition();
			if (pPos == enemyPos) {
				MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
				myScript.SetBall( ball );
			}
		}
	}

	/// <summary>
	/// Clearing noDetections here is what reopens SetEvent after a goal, an out or half time. The
	/// state is set directly, just before the start message is shown.
	/// </summary>
	void StartPlaying() {
		transform.parent.GetComponentInChildren<MainGuiControl>().HideHelpText();

		foreach (PlayerItem item in currentTeam) {
			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
			myScript.StartMoving();
		}

		foreach (EnemyPlayerItem item in enemyTeam) {
			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
			myScript.StartMoving();
		}

		noDetections = false;

		state = matchStates.play;

		transform.parent.GetComponentInChildren<MainGuiControl>().ShowMessage(MainGuiControl.messagesTypes.startMatch);
	}

	/// <summary>
	/// Leaves the state paused; ContinueFromNewPoints then moves it on through WaitingForStart.
	/// </summary>
	void StopPlayersMoving () {
		foreach (PlayerItem item in currentTeam) {
			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
			myScript.StopMoving();
		}

		foreach (EnemyPlayerItem item in enemyTeam) {
			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
			myScript.StopMoving();
		}

		state = matchStates.paused;
	}

	public void CreatingEnemyItem (EnemyPlayer player, GameObject playerRender) {
		EnemyPlayerItem newItem = new EnemyPlayerItem(player, playerRender);
		enemyTeam.Add(newItem);
	}

	public Transform GetGuiObj () {
		return guiObj;
	}

	public void SetState (matchStates tmpState) {
		state = tmpState;
	}

	/// <summary>
	/// Rebuilds the paths for currentStartPos, then hands the ball to the holders named by the new
	/// PathList.
	/// </summary>
	public void RecreatePosition () {
		RecreatePath();
		PathList myPathList = pathRender.GetComponent<PathList>();
		SetBallToPlayer( myPathList.ballPos, myPathList.eBallPos);
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the old path object briefly exists beside
	/// the new one. Only the new one is stored and read afterwards.
	/// </summary>
	void RecreatePath () {
		Destroy(pathRender);

		Angela angela = transform.parent.GetComponentInChildren<Angela>();
		pathRender = angela.CreatePath(currentStartPos).gameObject;
		pathRender.transform.parent = this.transform;

		MovePlayersToStart();
		MoveEnemyPlayersToStart();
	}

	/// <summary>
	/// The order of steps matters. Players stop and the ball is released first, then paths are
	/// rebuilt and the ball reassigned, and only then does Update wait for a click. Callers must
	/// set currentStartPos beforehand.
	/// </summary>
	void ContinueFromNewPoints() {
		StopPlayersMoving();
		ClearGameValues();
		RecreatePosition();
		WaitingForStart();
	}

	/// <summary>
	/// Hides the action button, stops the ball and detaches it from every player on both teams.
	/// </summary>
	void ClearGameValues() {
		transform.parent.GetComponentInChildren<ActiveButtonsControl>().HideButton();
		ball.GetComponent<BallControl>().StopBall();
		foreach (PlayerItem item in currentTeam) {
			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
			myScript.ClearBall();
		}
		foreach (EnemyPlayerItem item in enemyTeam) {
			MoveOnPathScript myScript = item.GetRender().GetComponent<MoveOnPathScript>();
			myScript.ClearBall();
		}
	}

	void SetPositionPoints( fieldStartPoints tmpPoints ) {
		currentStartPos = tmpPoints;
	}

	/// <summary>
	/// This only starts a fade; the event's handler runs later from isBlacked once BlackScreen
	/// reports full black. Halves, outs and goals set noDetections to block more events until
	/// StartPlaying, but corners and enemy misses do not, so a later one of those can
	/// replace currentEvent before the fade ends. Any event not listed here is ignored.
	/// </summary>
	public void SetEvent (gameEvents tmpEvent) {
		Debug.Log("MatchControl: Event " + tmpEvent.ToString());

		if (noDetections) {
			return;
		}

		Debug.Log("Proceed event");

		switch (tmpEvent) {
			case gameEvents.rightCorner:
				currentEvent = gameEvents.rightCorner;
				toBlack = true;
				break;
			case gameEvents.goal:
				noDetections = true;
				currentEvent = gameEvents.goal;
				toBlack = true;
				break;
			case gameEvents.enemyGoal:
				noDetections = true;
				currentEvent = gameEvents.enemyGoal;
				toBlack = true;
				break;
			case gameEvents.enemyMiss:
				currentEvent = gameEvents.enemyMiss;
				toBlack = true;
				break;
			case gameEvents.halfTime:
				noDetections = true;
				currentEvent = gameEvents.halfTime;
				toBlack = true;
				break;
			case gameEvents.endOfMatch:
				noDetections = true;
				currentEvent = gameEvents.endOfMatch;
				toBlack = true;
				break;
			case gameEvents.outLeft:
				noDetections = true;
				currentEvent = gameEvents.outLeft;
				toBlack = true;
				break;
			case gameEvents.outGoal:
				noDetections = true;
				currentEvent = gameEvents.outGoal;
				toBlack = true;
				break;
		}
	}

	/// <summary>
	/// Update calls this with true when the fade to black completes and with false when the fade
	/// back in completes. On true it runs the handler for currentEvent and switches from fading out
	/// to fading in. endOfMatch starts no fade-in because FinishMatch loads another scene. On false
	/// it only ends the fade-in.
	/// </summary>
	public void isBlacked (bool status) {
		if (status) {
		
			if (currentEvent == gameEvents.goal) {
				Goal();

				fromBlack = true;
				toBlack = false;
			}

			if (currentEvent == gameEvents.enemyGoal) {
				EnemyGoal();

				fromBlack = true;
				toBlack = false;
			}

			if (currentEvent == gameEvents.halfTime) {
				HalfTime();

				fromBlack = true;
				toBlack = false;
			}

			if (currentEvent == gameEvents.endOfMatch ) {
				FinishMatch();

				toBlack = false;
			}

			if (currentEvent == gameEvents.rightCorner) {
				UserMiss();

				fromBlack = true;
				toBlack = false;
			}

			if (currentEvent == gameEvents.outLeft) {
				OutLeft();

				fromBlack = true;
				toBlack = false;
			}

			if (currentEvent == gameEvents.outGoal) {
				OutGoal();

				fromBlack = true;
				toBlack = false;
			}

			if (currentEvent == gameEvents.enemyMiss) {
				EnemyMiss();

				fromBlack = true;
				toBlack = false;
			}
		}
		if (!status)
			fromBlack = false;
	}

	void SaveResult() {
		Debug.Log("Trying to save");
		UsersMatches usersMatches = dataObj.GetComponentInChildren<UsersMatches>();
		usersMatches.SetMatchResult(matchID);
	}

	/// <summary>
	/// Adds one to the player's score and updates the display, then restarts from the enemyMiddle
	/// start point.
	/// </summary>
	public void Goal() {
		SetState( matchStates.paused );

		MainGuiControl myGui = transform.parent.GetComponentInChildren<MainGuiControl>();
		myGui.ShowMessage(MainGuiControl.messagesTypes.goal);

		playerScore++;
		myGui.UpdatePlayerScore(playerScore);

		SetPositionPoints(fieldStartPoints.enemyMiddle);
		ContinueFromNewPoints();
	}

	/// <summary>
	/// Mirror of Goal for the enemy score, restarting from the middle start point.
	/// </summary>
	public void EnemyGoal() {
		SetState( matchStates.paused );

		MainGuiControl myGui = transform.parent.GetComponentInChildren<MainGuiControl>();
		myGui.ShowMessage(MainGuiControl.messagesTypes.goal);

		enemyScore++;
		myGui.UpdateEnemyScore(enemyScore);

		SetPositionPoints(fieldStartPoints.middle);
		ContinueFromNewPoints();
	}

	/// <summary>
	/// Marks the second half, sets rotation on Angela and turns every rendered player before
	/// restarting from enemyMiddle. The rotation is set before ContinueFromNewPoints rebuilds the
	/// paths through Angela.
	/// </summary>
	void HalfTime() {
		SetState( matchStates.paused );

		isSecondHalf = true;

		MainGuiControl myGui = transform.parent.GetComponentInChildren<MainGuiControl>();
		myGui.ShowMessage(MainGuiControl.messagesTypes.halfTime);

		Angela angela = transform.parent.GetComponentInChildren<Angela>();
		angela.IsRotated(true);

		PlayersViewControl myPVC = transform.parent.GetComponentInChildren<PlayersViewControl>();
		myPVC.FlipPlayers();

		SetPositionPoints(fieldStartPoints.enemyMiddle);
		ContinueFromNewPoints();
	}

	/// <summary>
	/// Stores the outcome for the scene loaded next. matchresult and matchReward are both 2 for a
	/// win, 1 for a draw and 0 for a loss, so a 3-1 result stores 2 in each.
	/// </summary>
	void FinishMatch() {
		SetState( matchStates.paused );
		ClearGameValues();
		StopPlayersMoving();
		SaveResult();

		if (playerScore > enemyScore) {
			PlayerPrefs.SetInt("matchresult", 2);
		} else if (playerScore == enemyScore) {
			PlayerPrefs.SetInt("matchresult", 1);
		} else {
			PlayerPrefs.SetInt("matchresult", 0);
		}

		if (playerScore > enemyScore) {
			PlayerPrefs.SetInt("matchReward", 2);
		} else if (playerScore == enemyScore) {
			PlayerPrefs.SetInt("matchReward", 1);
		} else {
			PlayerPrefs.SetInt("matchReward", 0);
		}

		// GetInt returns 0 for a missing key. An unset selectedMatch therefore counts as below
		// 1000 and stores a decreaseEnergy of 2.
		int selectedMatch = PlayerPrefs.GetInt("selectedMatch");
		if ( selectedMatch < 1000 ) {
			PlayerPrefs.SetInt("decreaseEnergy", 2);
		} else {
			PlayerPrefs.SetInt("decreaseEnergy", 1);
		}

		PlayerPrefs.SetInt("score", playerScore);
		PlayerPrefs.SetInt("enemyScore", enemyScore);
		PlayerPrefs.Save();

		Application.LoadLevel(0);
	}

	/// <summary>
	/// Handler for the rightCorner event; restarts from the enemyGk start point.
	/// </summary>
	public void UserMiss() {
		SetState( matchStates.paused );
		SetPositionPoints(fieldStartPoints.enemyGk);
		ContinueFromNewPoints();
	}

	public void OutLeft () {
		SetState( matchStates.paused );
		SetPositionPoints(fieldStartPoints.outLeft);
		ContinueFromNewPoints();
	}

	/// <summary>
	/// EnemyMiss and OutGoal both restart from the userGoal start point.
	/// </summary>
	void EnemyMiss() {
		SetState( matchStates.paused );
		SetPositionPoints(fieldStartPoints.userGoal);
		ContinueFromNewPoints();
	}

	void OutGoal() {
		SetState( matchStates.paused );
		SetPositionPoints(fieldStartPoints.userGoal);
		ContinueFromNewPoints();
	}


	/// <summary>
	/// Fading to black takes priority over fading back in. isBlacked flips between the two flags.
	/// </summary>
	void Update () {
		if (toBlack) {
			if (transform.parent.GetComponentInChildren<MainGuiControl>().BlackScreen(Time.deltaTime)) {
				isBlacked(true);
			}
		} else if (fromBlack) {
			if (transform.parent.GetComponentInChildren<MainGuiControl>().UnblackScreen(Time.deltaTime)) {
				isBlacked(false);
			}
		}

		if (state == matchStates.play) {
			// Each play frame adds its delta time. The timer shows whole seconds and the fraction
			// rounded to two places times 100, so 12.347 shows as 12 and 35.
			miliseconds += Time.deltaTime;
			float seconds = Mathf.Floor( miliseconds );
			float microseconds = miliseconds - Mathf.Floor( miliseconds );
			microseconds = (float)System.Math.Round(microseconds, 2);
			microseconds *= 100;
			transform.parent.GetComponentInChildren<MainGuiControl>().UpdateTimer(seconds, microseconds);

			// The limit is checked on every play frame. After the first SetEvent, noDetections
			// makes the repeats return early, and the handler's paused state stops the counting.
			if (!isSecondHalf) {
				if (miliseconds >= periodTime) {
					SetEvent(gameEvents.halfTime);
				}
			} else {
				if (isSecondHalf && miliseconds >= periodTime*2) {
					SetEvent(gameEvents.endOfMatch);
				}
			}

		} else if (state == matchStates.waitingForStart) {
			// Fades back in while waiting. A left click moves to continuePlaying even before the
			// fade finishes.
			if (transform.parent.GetComponentInChildren<MainGuiControl>().UnblackScreen(Time.deltaTime)) {
			}

			if (Input.GetKeyDown(KeyCode.Mouse0)) {
				SetState(matchStates.continuePlaying);
			}
		} else if (state == matchStates.continuePlaying) {
			// StartPlaying runs only after UnblackScreen reports that the fade-in is done.
			if (transform.parent.GetComponentInChildren<MainGuiControl>().UnblackScreen(Time.deltaTime)) {
				StartPlaying();
			}
		}
	}

	public int GetScore () {
		return playerScore;
	}

	public int GetEnemyScore () {
		return enemyScore;
	}
}
