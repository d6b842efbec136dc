/*
 * Builds the match scene on start by calling child components in a fixed order: loading data,
 * creating both teams and the ball, handing the ball to MatchControl, calling Angela's Init,
 * preparing the match, then creating the timer and team GUI.
 */
using UnityEngine;

public class _SceneControl : MonoBehaviour 
{
	[SerializeField]private Transform dataObj;

	private void Start() 
	{
		GetComponentInChildren<LoadMatchData> ().LoadData ();
		GetComponentInChildren<PlayersViewControl> ().CreateTeam ();
		GetComponentInChildren<PlayersViewControl> ().CreateEnemyTeam ();
		var ball = GetComponentInChildren<BallsControl> ().CreateBall ();
	    GetComponentInChildren<MatchControl>().SetBall(ball);
		GetComponentInChildren<Angela> ().Init ();
	    GetComponentInChildren<MatchControl>().PreparingMatch();
		CreateGUI ();
	}

	public void CreateGUI()
	{
		GetComponentInChildren<MainGuiControl> ().CreateTimer ();
		GetComponentInChildren<MainGuiControl> ().CreateTeams ();
	}
}
