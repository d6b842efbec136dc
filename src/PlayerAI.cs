/*
 * Holds a player object's ball, zones and state, plays tk2d sprite animations and steps the object
 * toward a point on each call. A one-shot animation set through SetOnceAnimation goes back to the
 * Run loop in Update once the animator stops playing. Objects tagged gk0 always show Idle.
 */
using UnityEngine;

public class PlayerAI : MonoBehaviour {

	private Transform targetZone;
	private Transform defenceZone;

	[SerializeField]
	private Transform ball;

	private float speed = 0.5f;
	private float atkSpeed = 1.5f;

	public enum playerStates {
		attack,
		defend,
		idle,
		fightingForBall
	}

	[SerializeField]
	playerStates status;


	public PlayerAI() {
		status = playerStates.fightingForBall;
	}

	public enum animTypes {
		idle,
		running,
		pass,
		tackle
	}

	public void SetAnimation( animTypes type ) {
		tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();

		// Goalkeepers stay on Idle whatever type is asked for.
		if (this.gameObject.tag == "gk0") {
			animator.Play("Idle");
			return;
		}

		switch (type) {
			case animTypes.idle:
				animator.Play("Idle");
				break;
			case animTypes.running:
				animator.Play("Run");
				break;
			case animTypes.pass:
				animator.Play("Pass");
				break;
			case animTypes.tackle:
				animator.Play("Tackle");
				break;
		}
	}

	bool isOnceAnim;

	public void SetOnceAnimation( animTypes type ) {
		SetAnimation(type);
		isOnceAnim = true;
	}

	public void SetBall( Transform ball ) {
		this.ball = ball;
	}

	public void SetTargetZone (Transform targetZone) {
		this.targetZone = targetZone;
	}

	public void SetDefenceZone (Transform defenceZone) {
		this.defenceZone = defenceZone;
	}

	public void SetStatus( playerStates state ) {
		this.status = state;
	}

	void TakeBall() {
		// Parenting the ball makes it follow this object's movement.
		ball.transform.parent = this.gameObject.transform;
	}

	void AcceptBall () {
		TakeBall();
		status = playerStates.attack;
	}

	//This two method should be use in flipping animation
	//If it is required 
	public void GoRight() {
		this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
	}

	public void GoLeft() {
		this.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
	}

	void Update () {
		if (isOnceAnim) {
			tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();

			if (!animator.Playing) {
				animator.Play("Run");
				isOnceAnim = false;
			}
		}
	}

	/// <summary>
	/// Moves at most 2 units per second of frame time, so it has to be called every frame to
	/// arrive. It overwrites atkSpeed with 2 on every call.
	/// </summary>
	public void GoToPostion (Vector3 targetPos) {
		Debug.Log("Going to start");

		atkSpeed = 2.0f;
		float step = atkSpeed * Time.deltaTime;
		this.transform.position = Vector3.MoveTowards(this.transform.position, targetPos, step);
	}
}
