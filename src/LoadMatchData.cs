/*
 * Fills the data components under dataObj before a match. LoadData builds the user's fixed
 * eleven-player team, creates the current enemy team from a type saved in PlayerPrefs, and
 * registers the roster of named players. Each step fetches its own component from dataObj's
 * children, so dataObj must hold UsersTeam, UsersEnemyTeams and UserPlayers.
 */
using UnityEngine;

public class LoadMatchData : MonoBehaviour {

	[SerializeField]
	private Transform dataObj;

	public LoadMatchData ()
	{

	}

	/// <summary>
	/// MainGuiControl.CreateTeams reads the enemy team and the user team set here, so LoadData has
	/// to run before it.
	/// </summary>
	public void LoadData()
	{
		LoadTeam ();
		LoadEnemyTeam ();
		LoadPlayers ();
	}

	public void LoadTeam()
	{
		UsersTeam  team = dataObj.GetComponentInChildren<UsersTeam> ();
		// The team is created before GetTeam reads it below.
		team.CreateTeam ("Real Mardid");

		Team userTeam = team.GetTeam (); 

		//user team is ...

		Player gkPlayer = new Player(0);
		// Each player gets an id from 0 to 10, a position type and one field slot: one goalkeeper,
		// four defenders, four midfielders and two forwards, eleven in all.
		gkPlayer.SetPositionType (Player.positionTypes.goalkeeper); 
		gkPlayer.SetFieldPosition (Player.fieldPositions.gk0); 

		userTeam.AddPlayerToTeam (gkPlayer);

		Player defder3Player = new Player(1);
		defder3Player.SetPositionType (Player.positionTypes.defender); 
		defder3Player.SetFieldPosition (Player.fieldPositions.def3);
		userTeam.AddPlayerToTeam(defder3Player);

		Player defder2Player = new Player(2);
		defder2Player.SetPositionType (Player.positionTypes.defender); 
		defder2Player.SetFieldPosition (Player.fieldPositions.def2);
		userTeam.AddPlayerToTeam(defder2Player);

		Player defder1Player = new Player(3);
		defder1Player.SetPositionType (Player.positionTypes.defender); 
		defder1Player.SetFieldPosition (Player.fieldPositions.def1);
		userTeam.AddPlayerToTeam(defder1Player);

		Player defder0Player = new Player(4);
		defder0Player.SetPositionType (Player.positionTypes.defender); 
		defder0Player.SetFieldPosition (Player.fieldPositions.def0);
		userTeam.AddPlayerToTeam(defder0Player);

		Player mid3Player = new Player(5);
		mid3Player.SetPositionType (Player.positionTypes.midfielder); 
		mid3Player.SetFieldPosition (Player.fieldPositions.mid3);
		userTeam.AddPlayerToTeam(mid3Player);

		Player mid2Player = new Player(6);
		mid2Player.SetPositionType (Player.positionTypes.midfielder); 
		mid2Player.SetFieldPosition (Player.fieldPositions.mid2);
		userTeam.AddPlayerToTeam(mid2Player);

		Player mid1Player = new Player(7);
		mid1Player.SetPositionType (Player.positionTypes.midfielder); 
		mid1Player.SetFieldPosition (Player.fieldPositions.mid1);
		userTeam.AddPlayerToTeam(mid1Player);

		Player mid0Player = new Player(8);
		mid0Player.SetPositionType (Player.positionTypes.midfielder); 
		mid0Player.SetFieldPosition (Player.fieldPositions.mid0);
		userTeam.AddPlayerToTeam(mid0Player);

		Player forwtd1Player = new Player(9);
		forwtd1Player.SetPositionType (Player.positionTypes.forward); 
		forwtd1Player.SetFieldPosition (Player.fieldPositions.atk1);
		userTeam.AddPlayerToTeam(forwtd1Player);

		Player forwtd0Player = new Player(10);
		forwtd0Player.SetPositionType (Player.positionTypes.forward); 
		forwtd0Player.SetFieldPosition (Player.fieldPositions.atk0);
		userTeam.AddPlayerToTeam(forwtd0Player);
	}

	public void LoadEnemyTeam()
	{
		UsersEnemyTeams eTeams = dataObj.GetComponentInChildren<UsersEnemyTeams> ();
		// inx is only logged; the enemy team comes from selectedTeamType, cast straight to
		// EnemyTeam.teamTypes, so a missing key gives the enum value 0.
		int inx = PlayerPrefs.GetInt("selectedTeam");
		Debug.Log ("Enemy Team is ... " + inx);
		EnemyTeam.teamTypes team = (EnemyTeam.teamTypes)PlayerPrefs.GetInt("selectedTeamType");
		EnemyTeam currentEnemyTeam = new EnemyTeam (team);
		// Stored on UsersEnemyTeams, where MainGuiControl.CreateTeams later reads its name, logo
		// and rating.
		eTeams.currentEnemyTeam = currentEnemyTeam;
	}

	public void LoadPlayers()
	{
		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers> ();
		// Each entry passes an id, a name, the same third string and a position type; the first
		// entry uses id -1 with the universal type, ahead of ids 0 to 9.
		userPlayers.AddPlayer (-1, "tempy", "boy_06", Player.positionTypes.universal);
		userPlayers.AddPlayer (0, "Barry", "boy_06", Player.positionTypes.goalkeeper);
		userPlayers.AddPlayer (1, "Cortney", "boy_06", Player.positionTypes.defender);
		userPlayers.AddPlayer (2, "Addams", "boy_06", Player.positionTypes.goalkeeper);
		userPlayers.AddPlayer (3, "Rivaldo", "boy_06", Player.positionTypes.forward);
		userPlayers.AddPlayer (4, "Buffon", "boy_06", Player.positionTypes.goalkeeper);
		userPlayers.AddPlayer (5, "Krack", "boy_06", Player.positionTypes.goalkeeper);
		userPlayers.AddPlayer (6, "Tom", "boy_06", Player.positionTypes.midfielder);
		userPlayers.AddPlayer (7, "Bandy", "boy_06", Player.positionTypes.midfielder);
		userPlayers.AddPlayer (8, "Cat", "boy_06", Player.positionTypes.midfielder);
		userPlayers.AddPlayer (9, "Lusio", "boy_06", Player.positionTypes.forward);
	}

}
