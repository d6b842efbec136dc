/*
 * Creates the field objects for both teams from the user's team data and the current enemy team,
 * and registers each with MatchControl. Every object is kept in playersRender so FlipPlayers can
 * turn them all at half time. Players are stacked one unit apart, starting 5 units below startPos,
 * and each gets a tag naming its field position when that is one of the listed ones. Enemies are
 * turned 180 degrees, and each non-goalkeeper gets a random prefab from enemyPrefabsGreen.
 * CreateFormation places a formation prefab, and FindBall and GetGuiObj expose serialized
 * references.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayersViewControl : MonoBehaviour {

	[SerializeField]
	Transform dataObj;

	[SerializeField]
	Transform ballControl;

	//TARGET AND DEFENCE ZONES 
	[SerializeField]
	Transform targetZone;
	[SerializeField]
	Transform defenceZone;
	[SerializeField]
	Transform ownZone;

	[SerializeField]
	Transform guiObj;

	[SerializeField]
	GameObject testPlayer;

	[SerializeField]
	GameObject testEnemy;

	[SerializeField]
	GameObject f__4_4_2;
	[SerializeField]
	GameObject f_4_3_2_1;
	[SerializeField]
	GameObject f_4_3_4;

	GameObject formationRender;

	[SerializeField]
	GameObject playerTemplate;

	[SerializeField]
	GameObject testGk;

	// Players positions
	private Vector3 formationPos = new Vector3(-3.5f, 0.0f, 0.0f);

	/// <summary>
	/// CreatePlayers, CreateEnemyTeam and CreateEnemies add every object they make here;
	/// FlipPlayers walks the list.
	/// </summary>
	[SerializeField]
	List<GameObject> playersRender = new List<GameObject>();
	/// <summary>
	/// Pool for SelectEnemyPrefab. It must hold at least one prefab, or the list index there
	/// throws.
	/// </summary>
	[SerializeField]
	List<GameObject> enemyPrefabsGreen = new List<GameObject>();

	private Vector3 startPos = new Vector3(0.0f, 0.0f, 0.0f);

	public void CreateTeam() {
		CreatePlayers();
	}

	/// <summary>
	/// Only the 4-4-2 type has a prefab mapped. Any other type logs a message and leaves
	/// formationRender unset.
	/// </summary>
	public void CreateFormation() {
		UsersTeam myTeamDb = dataObj.GetComponentInChildren<UsersTeam>();

		Team.formationTypes currentType = myTeamDb.GetTeamFormation();

		switch (currentType) {
			case Team.formationTypes.f_4_4_2:
				formationRender = Instantiate(f__4_4_2, formationPos, Quaternion.identity);
				break;
			default:
				Debug.Log("No code for this formation");
				break;
		}
	}

	/// <summary>
	/// Walks the direct children of formationRender by name and needs CreateFormation to have set
	/// it. Only atk0 gets its Player looked up by ID and passed to CustomizePlayer; the other names
	/// only read a team line.
	/// </summary>
	void CreatePlayes() {
		UsersTeam myTeamDb = dataObj.GetComponentInChildren<UsersTeam>();
		UserPlayers myPlayers = dataObj.GetComponentInChildren<UserPlayers>();

		Team myTeam = myTeamDb.GetTeam();

		foreach (Transform item in formationRender.GetComponentInChildren<Transform>()) {
			if (item.name == "atk0") {
				Player myPlayer = myPlayers.GetPlayerByID(myTeam.GetAtkLine(0));
				CustomizePlayer(item, myPlayer);
			} else if (item.name == "atk1") {
				myTeam.GetAtkLine(1);
			} else if (item.name == "mid0") {
				myTeam.GetMidLine(0);
			} else if (item.name == "mid1") {
				myTeam.GetMidLine(1);
			} else if (item.name == "mid2") {
				myTeam.GetMidLine(2);
			} else if (item.name == "mid3") {
				myTeam.GetMidLine(3);
			} else if (item.name == "def0") {
				myTeam.GetDefLine(0);
			} else if (item.name == "def1") {
				myTeam.GetDefLine(1);
			} else if (item.name == "def2") {
				myTeam.GetDefLine(2);
			} else if (item.name == "def3") {
				myTeam.GetDefLine(3);
			} else if (item.name == "gk") {
				myTeam.GetGk();
			}
		}
	}

	/// <summary>
	/// Sets an absolute 180-degree Y rotation rather than adding to it. Enemies created at 180 keep
	/// facing the same way, and a second call changes nothing.
	/// </summary>
	public void FlipPlayers () {
		foreach (GameObject item in playersRender) {
			item.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		}
	}

	/// <summary>
	/// Builds one PlayerAI enemy at the given position, with ownZone as its target zone,
	/// defenceZone to defend and the ball taken from BallsControl.
	/// </summary>
	void CreateEnemies (Vector3 postiton) {
		BallsControl ballContol = transform.parent.GetComponentInChildren<BallsControl>();

		GameObject newEnemy = Instantiate(testEnemy, postiton, Quaternion.identity) as GameObject;
		newEnemy.GetComponent<PlayerAI>().SetTargetZone(ownZone);
		newEnemy.GetComponent<PlayerAI>().SetDefenceZone(defenceZone);
		newEnemy.GetComponent<PlayerAI>().SetBall( ballContol.GetBallObj() );
		newEnemy.GetComponent<PlayerAI>().SetStatus(PlayerAI.playerStates.fightingForBall);

		newEnemy.transform.parent = this.gameObject.transform;

		playersRender.Add(newEnemy);
	}

	void CustomizePlayer (Transform targetObj, Player tmpPlayer) {
		Debug.Log ("No code for customize");
	}

	/// <summary>
	/// MatchControl must sit under the same parent, since each player is registered through
	/// CreatingPlayersItem. A gk0 player uses the testGk template. The first player goes to
	/// startPos plus (0, -5, 0), the second to (0, -6, 0), and so on.
	/// </summary>
	void CreatePlayers() {
		Debug.Log ("Creating players");
		UsersTeam myTeamDb = dataObj.GetComponentInChildren<UsersTeam>();
		UserPlayers myPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		MatchControl tmpMatchControl = transform.parent.GetComponentInChildren<MatchControl>();

		Team myTeam = myTeamDb.GetTeam();

		float player_y_pos = -5.0f;

		foreach (Player item in myTeam.GetPlayers()) {
			GameObject currentTemplate;
			if (item.GetFieldPosition() == Player.fieldPositions.gk0) {
				currentTemplate = testGk;
			} else {
				currentTemplate = playerTemplate;
			}
			GameObject player = Instantiate(currentTemplate,this.startPos + new Vector3(0.0f, player_y_pos, 0.0f), Quaternion.identity) as GameObject;
			player.transform.parent = this.gameObject.transform;

			if (item.GetFieldPosition() == Player.fieldPositions.atk0) {
				player.tag = "atk0"; 
			} else if (item.GetFieldPosition() == Player.fieldPositions.atk1) {
				player.tag = "atk1"; 
			} else if (item.GetFieldPosition() == Player.fieldPositions.mid0) {
				player.tag = "mid0"; 
			} else if (item.GetFieldPosition() == Player.fieldPositions.mid1) {
				player.tag = "mid1"; 
			} else if (item.GetFieldPosition() == Player.fieldPositions.mid2) {
				player.tag = "mid2"; 
			} else if (item.GetFieldPosition() == Player.fieldPositions.mid3) {
				player.tag = "mid3"; 
			} else if (item.GetFieldPosition() == Player.fieldPositions.def0) {
				player.tag = "def0";
			} else if (item.GetFieldPosition() == Player.fieldPositions.def1) {
				player.tag = "def1";
			} else if (item.GetFieldPosition() == Player.fieldPositions.def2) {
				player.tag = "def2";
			} else if (item.GetFieldPosition() == Player.fieldPositions.def3) {
				player.tag = "def3";
			} else if (item.GetFieldPosition() == Player.fieldPositions.gk0) {
				player.tag = "gk0";
			}

			player_y_pos -= 1.0f;
			tmpMatchControl.CreatingPlayersItem(item, player);

			playersRender.Add(player);
		}
	}

	/// <summary>
	/// Reads the team from UsersEnemyTeams.currentEnemyTeam. Only the goalkeeper gets a tag here.
	/// The offsets restart at -5, so enemies take the same start slots as the user's players.
	/// </summary>
	public void CreateEnemyTeam () {
		Debug.Log ("Creating enemies");

		MatchControl tmpMatchControl = transform.parent.GetComponentInChildren<MatchControl>();

		float player_y_pos = -5.0f;
		UsersEnemyTeams usersEneny = dataObj.GetComponentInChildren<UsersEnemyTeams>();

		EnemyTeam tmpEnemyTeam = usersEneny.currentEnemyTeam;
		string shape = tmpEnemyTeam.GetShape();

		foreach (EnemyPlayer item in tmpEnemyTeam.GetPlayers()) {
			GameObject enemy = SelectEnemyPrefab();
			GameObject currentTemlate;
			if (item.GetFieldPosition() == EnemyPlayer.fieldPositions.gk0) {
				currentTemlate = testGk;
			} else {
				currentTemlate = SelectEnemyPrefab();
			}
			GameObject newEnemy = Instantiate(currentTemlate, this.startPos + new Vector3(0.0f, player_y_pos, 0.0f), Quaternion.identity) as GameObject;
			newEnemy.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
			newEnemy.transform.parent = this.gameObject.transform;

			if (item.GetFieldPosition() == EnemyPlayer.fieldPositions.gk0) {
				newEnemy.tag = "gk0";
			}

			player_y_pos -= 1.0f;
			tmpMatchControl.CreatingEnemyItem(item, newEnemy);

			playersRender.Add(newEnemy);
		}
	}

	/// <summary>
	/// RandomRange with int arguments excludes the upper bound, so with three prefabs it returns
	/// index 0, 1 or 2.
	/// </summary>
	GameObject SelectEnemyPrefab() {
		int number = Random.RandomRange(0, enemyPrefabsGreen.Count);
		return enemyPrefabsGreen[number];
	}

	public Transform GetGuiObj () {
		return guiObj;
	}

	/// <summary>
	/// ballControl must carry a BallsControl component for this lookup to succeed.
	/// </summary>
	public Transform FindBall () {
		return ballControl.GetComponent<BallsControl>().GetBallObj();
	}
}
