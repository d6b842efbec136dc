using UnityEngine;

/// <summary>
/// Creates the match ball and keeps it for whoever needs it (MatchControl, the players).
/// </summary>
public class BallsControl : MonoBehaviour {

	[SerializeField]
	private GameObject ballPrefab;
	private Transform ball;

	/// <summary>
	/// The ball appears at this object's position, as its child; MatchControl then hands it to the
	/// kick-off player.
	/// </summary>
	public Transform CreateBall(){
		GameObject ballRender = Instantiate(ballPrefab, transform.position, Quaternion.identity) as GameObject;
		ballRender.transform.parent = transform;
		ball = ballRender.transform;
		return ball;
	}

	public Transform GetBallObj(){
		return ball;
	}
}
