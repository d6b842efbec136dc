/*
 * Moves one character back and forth along a row of berths and gives it a speech bubble. Start
 * finds the controlScript on the object named _Control, whose berth count sets the walkable width,
 * and spawns the bubble. Update alternates a random pause with a short walk, and a trigger contact
 * switches to a brief upward hop that then restores the earlier state. Setting deleteIt from
 * outside destroys the object on its next Update.
 */
using UnityEngine;

public class char_ai : MonoBehaviour {

	public int targetBerthID = -1;
	private bool debuger = false;
	public enum ai_status {moving, mad_moving, walking, panic};
	public string message = "Default?";
	public GameObject bubble;
	private GameObject bubbleRender;

	private ai_status current_status;
	private ai_status backup_status;
	private short speed = 2;
	private float next_timer = 0;
	private float walk_timer = 0;
	private float moving_timer = 0;
	private float moving_now_timer = 0;
	private float panic_timer = 0;
	private float panic_now_timer = 0;
	private float berth_start = 1;
	private float berth_end = 10;
	/// <summary>
	/// Width of one berth in world units; the walkable row is berth_length times the berth count,
	/// e.g. 3 berths give 33.
	/// </summary>
	private float berth_length = 11;
	private int moving_dir = -1;

	public bool deleteIt;

	/// <summary>
	/// True while pausing before a walk, false while walking; each phase end flips it.
	/// </summary>
	private bool firstCalc = true;
	private bool panic_firstCalc = true;

	private tk2dSprite sprite;
	private controlScript cS;

    // Use this for initialization
    void Start () {
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		current_status = ai_status.walking;
		walk_timer = 0;
		sprite = GetComponent<tk2dSprite>();

		CreateMessage();
	}
	
	// Update is called once per frame
	void Update () {

		if (current_status == ai_status.walking) {
			if (firstCalc) {
				walk_timer += Time.deltaTime;
				// next_timer starts at 0, so the first walk is chosen on the first frame.
				if (walk_timer > next_timer) {

					int rand = 0;
					if (rand == 0) {
						// left
						if (transform.position.x > 1) {
							// A direction is picked only away from both ends, e.g. 1 < x < 32 with
							// 3 berths; otherwise moving_dir stays -1, no case matches and the
							// character stands through the walk phase.
							if (transform.position.x < (berth_length * cS.list_berths.Count) - 1) {
								
								int r = Random.Range(0,2);
								
								if (r == 0) {
									// The parent turns first and the bubble's world rotation is
									// reset afterwards, so its text is never shown mirrored.
									transform.rotation = Quaternion.Euler(0, 180, 0);
									bubbleRender.transform.rotation = Quaternion.Euler(0, 0, 0);
									moving_dir = 5;
									if (debuger)
										Debug.Log("v 3");
								}
								else {
									transform.rotation = Quaternion.Euler(0, 0, 0);
									bubbleRender.transform.rotation = Quaternion.Euler(0, 0, 0);
									moving_dir = 5;
									
									float xPosInBerth = (float) targetBerthID * berth_length * 1.5f;
									
									if (debuger)
										Debug.Log("v 4 "+xPosInBerth);
									

									if (debuger)
										Debug.Log("pos "+transform.position.y);
									
								}
							}
						}
					}
					
					moving_timer = Random.Range(1.5f, 2.8f);
					firstCalc = false;
				}
			}
			else {
				moving_now_timer += Time.deltaTime;
				// Each walk lasts moving_timer seconds (1.5 to 2.8) at speed / 2, one unit per
				// second.
				if (moving_now_timer < moving_timer) {
					switch (moving_dir) {
						case 0:
							// up left 
							if (transform.position.y <= -1.3f) {
								transform.Translate(Time.deltaTime * speed / 2, Time.deltaTime  * speed / 8, Time.deltaTime * speed / 8);
							}
							break;
						case 1:
							// down left
							transform.Translate(Time.deltaTime * speed / 2, -Time.deltaTime * speed / 8, 0);
							break;
						case 3:
							// down right
							if (transform.position.y <= -1.3f) {
								transform.Translate(Time.deltaTime * speed / 2, Time.deltaTime * speed / 8, 0);
							}
							break;
						case 4:
							// down left
							transform.Translate(Time.deltaTime * speed / 2, -Time.deltaTime * speed / 8, 0);
							break;
						case 5:
							// walk along the berth in the facing direction
							if (transform.rotation == Quaternion.Euler(0, 180, 0)) {
								// left
								if (transform.position.x > 1.5f) {
									transform.Translate(Time.deltaTime * speed / 2, 0, 0);
								}
							}
							if (transform.rotation == Quaternion.Euler(0, 0, 0)) {
								// right
								if (transform.position.x < berth_length * (cS.list_berths.Count) - 1.5f) {
									transform.Translate(Time.deltaTime * speed / 2, 0, 0);
								}
							}
							break;
						case 6:
							// down straight
							transform.Translate(Time.deltaTime * speed / 2, Time.deltaTime * speed, 0);
							break;
					}
				}
				else {
					next_timer = Random.Range(1f, 2f);
					walk_timer = 0;
					moving_now_timer = 0;
					moving_timer = 0;
					firstCalc = true;
					moving_dir = -1;
				}
			}
		}

		if (current_status == ai_status.panic) {
			// The first panic frame only arms the 0.3 second timer; the lift starts next frame.
			if (panic_firstCalc) {
				panic_timer = 0.3f;
				panic_firstCalc = false;
			}
			else {
				panic_now_timer += Time.deltaTime;
				if (panic_now_timer < panic_timer) {
					// World-space up at speed 2, about 0.6 units in all; walking timers stay
					// frozen because the walking branch is skipped.
					transform.Translate(0, Time.deltaTime * speed, 0, Space.World);
				}
				else {
					panic_firstCalc = true;
					panic_now_timer = 0;
					// firstCalc and the timers are untouched, so the interrupted pause or walk
					// resumes where it stopped.
					current_status = backup_status;
				}
			}
			// during calculating this is dead - zero time - just a "lifting effect!".
		}

		if (deleteIt) {
			Delete();
		}

	}

	void OnTriggerEnter () {
		if (debuger)
			Debug.Log("panic");
		// A second touch during a hop keeps the state saved by the first touch.
		if (current_status != ai_status.panic)
			backup_status = current_status;
		current_status = ai_status.panic;
	}

	void CreateMessage() {
		// Parented below so the bubble follows the character one unit above it.
		bubbleRender = GameObject.Instantiate(bubble, this.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
		tk2dTextMesh render = bubbleRender.GetComponentInChildren<tk2dTextMesh>();
		render.text = GenerateText();
		bubbleRender.transform.parent = gameObject.transform;
	}

	string GenerateText() {
		// Integer Range excludes the maximum, giving 0 to 2; the last return is needed because the
		// switch has no default.
		switch(Random.Range(0, 3)) {
			case 0:
				return "Where is rum?";
			case 1:
				return "Yohoho!";
			case 2:
				return "Agr...";
		}

		return "Test";
	}

	/// <summary>
	/// Destroy takes effect at frame end; clearing deleteIt stops further requests before then.
	/// </summary>
	public void Delete() {
		Destroy(this.gameObject);
		deleteIt = false;
	}

}
