/*
 * Runs a timing prompt. After StartLogic, Update moves the pointer toward endPos each frame, and a
 * mouse click calls StopBorder, which marks the target WaypointSelector as passed only if the
 * pointer is inside the startPos–stopPos window. A click or the pointer reaching endPos destroys
 * the prompt.
 */
using UnityEngine;

public class ActiveButtonLogic : MonoBehaviour {
	[SerializeField]
	private Transform baseBar;
	[SerializeField]
	private Transform targetBar;
	[SerializeField]
	private Transform pointer;

	[SerializeField]
	private Transform startPos;
	[SerializeField]
	private Transform stopPos;
	[SerializeField]
	private Transform endPos;

	[SerializeField]
	private Transform targetWaypoint;

	public float speed;
	float maxBorder;

	bool isLogicStarted;

	float xMin;
	float xMax;

	float local_xMin;
	float local_xMax;


	// Use this for initialization
	void Start () {
		tk2dSprite sprite = targetBar.GetComponent<tk2dSprite> ();

		xMin = startPos.position.x;
		xMax = stopPos.position.x;

		local_xMin = startPos.localPosition.x;
		local_xMax = stopPos.localPosition.x;
	}

	bool isBorder = true;

	// Update is called once per frame
	void Update () {
		if (isLogicStarted) {
			if (isBorder) {
				pointer.position = Vector3.MoveTowards (pointer.position, endPos.position, Time.deltaTime * speed);

				// Reaching endPos without a click destroys the prompt and leaves isPassed
				// untouched.
				if (pointer.position.x >= endPos.position.x) {
					Destroy (gameObject);
				}
			}

			if(Input.GetMouseButtonDown(0)){
				StopBorder ();
			}
		}
	}

	public void StopBorder(){
		isBorder = false;

		// The window is inclusive and in local space. With startPos at 1 and stopPos at 3, a
		// pointer at 2 or 3 passes, but one at 3.5 does not.
		if (pointer.localPosition.x >= local_xMin) {
			if (pointer.localPosition.x <= local_xMax) {
				targetWaypoint.GetComponent<WaypointSelector> ().isPassed = true;
				Debug.Log ("passed");
			}
		}

		Destroy (gameObject);
	}

	public void SetTargetObj(Transform targetObj){
		targetWaypoint = targetObj;
	}

	public void StartLogic(){
		isLogicStarted = true;
	}
}
