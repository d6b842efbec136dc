using UnityEngine;

/// <summary>
/// Flies the ball to a target, straight or on a curve, and stops it there. A target that is a
/// waiting point gets the ball, so the player waiting there takes it and walks on; a target named
/// after a match event raises that event.
/// </summary>
public class BallControl : MonoBehaviour {

	[SerializeField]
	private float speed = 6f;

	private Transform target;
	private bool isMoving;
	private bool isRound;

	// Curve: from start through the pull of bend to the target, progress 0..1.
	private Vector3 start;
	private Vector3 bend;
	private float progress;
	private float duration;

	public void MoveToPoint(Transform target){
		Kick(target, false);
	}

	public void MoveToPointRound(Transform target){
		Kick(target, true);
	}

	public void StopBall(){
		isMoving = false;
		target = null;
	}

	/// <summary>
	/// The ball leaves the carrier (it stays in the scene under the root) and flies on its own.
	/// </summary>
	private void Kick(Transform target, bool round){
		if(transform.parent != null)
			transform.parent = transform.root;
		this.target = target;
		isRound = round;
		isMoving = true;

		// The curve bows sideways by half the distance.
		start = transform.position;
		Vector3 way = target.position - start;
		bend = start + way / 2f + new Vector3(-way.y, way.x, 0f) / 2f;
		progress = 0f;
		duration = Mathf.Max(Vector3.Distance(start, target.position) / speed, 0.01f);
	}

	void Update(){
		if(!isMoving)
			return;

		if(isRound){
			progress = Mathf.Min(progress + Time.deltaTime / duration, 1f);
			float rest = 1f - progress;
			transform.position = start * (rest * rest) + bend * (2f * rest * progress) + target.position * (progress * progress);
		} else {
			transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		}

		if((isRound && progress >= 1f) || (!isRound && Vector3.Distance(transform.position, target.position) < 0.001f)){
			Transform reached = target;
			StopBall();
			WaypointWating waiting = reached.GetComponent<WaypointWating>();
			if(waiting != null)
				waiting.SetBall(transform);

			// A target named after a match event (goal, rightCorner, outGoal, enemyGoal, enemyMiss ...) is where the
			// ball is detected: the match it belongs to is told.
			MatchControl.gameEvents detected;
			MatchControl match = reached.GetComponentInParent<MatchControl>();
			if(match != null && System.Enum.TryParse(reached.name, out detected))
				match.SetEvent(detected);
		}
	}
}
