/*
 * Drives a helper character that walks right to the x given by SetTargetPosX. It then swaps its
 * body parts for an animated object for 3 s, destroys the object given by SetObjToDestroy, shows
 * its reward and leaves left until it is destroyed past x -20. It also has a walking state with
 * random pauses and strolls inside one berth, plus a timed leave after MarkAsSF, both following
 * the same pause-then-stroll cycle as ppl_ai.
 */
using UnityEngine;

public class ppl_helper_ai : MonoBehaviour 
{
	public enum ai_status {
		moving, clearing, walking, idle, goBack
	};

	public int targetBerthID = -1;
	private bool debuger = false;
	short speed = 2;

	[SerializeField]
	private GameObject head, hair, body, legs, leg01, leg02;
	[SerializeField]
	private GameObject animated, reward;

	/// <summary>
	/// Object removed when clearing finishes; supplied by SetObjToDestroy.
	/// </summary>
	private GameObject objToDestroy;
	private ai_status current_status;
	private ai_status backup_status;

	/// <summary>
	/// Stopping point set by SetTargetPosX; clearingT counts the seconds spent clearing.
	/// </summary>
	private float targetPosX;
	private float clearingT;

	private float berth_start = 1f;
	private float berth_end = 10f;
	private float berth_length = 11f;

	float next_timer;
	float walk_timer;

	/// <summary>
	/// Direction case for the current stroll; -1 matches no case.
	/// </summary>
	int moving_dir = -1;
	float moving_timer;
	float moving_now_timer;

	private bool firstCalc = true;

	private float panic_timer;
	private float panic_now_timer;
	private bool panic_firstCalc = true;
	private bool panic_move_down;
	public bool deleteIt;

	private bool sfHuman = false;
	private float sfTimerBorder;
	private float sfTimer;

	tk2dSprite sprite;
	character_generator cG;
	private float startPos;

	//--SETTINGS--
	void Start () 
	{
		cG = GetComponent<character_generator>();
		current_status = ai_status.moving;
		cG.moving = true;

		walk_timer = 0;
		sprite = GetComponent<tk2dSprite>();
		startPos = Random.Range(1f, 4f);
	}
	
	void Update () 
	{
		if(current_status == ai_status.moving){
			// Moves right until the target is reached. SetTargetPosX(12) stops the helper at x
			// 11.7 or beyond.
			if(transform.position.x < targetPosX){
				transform.Translate(Time.deltaTime * speed, 0, 0);
			}else{
				StartAnim(true);
				current_status = ai_status.clearing;
			}
		}else if(current_status == ai_status.clearing){
			// After more than 3 s, the code removes the target, shows the reward, restores the
			// body parts, resets the timer and starts leaving.
			clearingT += Time.deltaTime;
			if(clearingT > 3){
				Destroy(objToDestroy);
				reward.SetActive(true);
				StartAnim(false);
				clearingT = 0;
				GoBack();
			}
		}


		// This is a separate if, not else if, so a status change made above is handled in the same
		// frame. Leaving after clearing moves the helper at once in the goBack block below.
		if(current_status == ai_status.walking)
		{
			if(firstCalc){
				walk_timer += Time.deltaTime;
				if(walk_timer > next_timer){
					cG.moving = true;
					int tmp_mover = 0;
					if(tmp_mover == 0){
						// Edges sit 1 unit inside the berth, so berth 1 gives 12 and 21. There is
						// no negative-index range here.
						if(transform.position.x >= (berth_length) + berth_length * targetBerthID - 1f){
							transform.rotation = Quaternion.Euler(0,180,0);
							cG.CheckForFlip();
							moving_dir = 5;
							if(debuger){
								Debug.Log("v 1" + transform.position.x);
							}
						}else if(transform.position.x <= berth_length * targetBerthID + 1f){
							transform.rotation = Quaternion.Euler(0,0,0);
							cG.CheckForFlip();
							moving_dir = 5;
							if(debuger){
								Debug.Log("v 2 " + transform.position.x);
							}
						}else if(transform.position.x > berth_length * targetBerthID + 1f 
							&& transform.position.x < berth_length + berth_length * targetBerthID - 1f){
							// Offset inside the berth. Past the centre at 5.5, the preferred
							// direction is left; otherwise right. The coin flip below can invert
							// it.
							float sub_pos = transform.position.x - targetBerthID * berth_length;
							bool tmpDir;
							if(sub_pos > 5.5f){
								tmpDir = false;
							}else{
								tmpDir = true;
							}
							int tmpSwitch = Random.Range(0,2);
							if(tmpSwitch == 0){
								tmpDir = !tmpDir;
								if(debuger){
									Debug.Log("switching...");
								}
							}
							if(!tmpDir){
								transform.rotation = Quaternion.Euler(0,180,0);
								cG.CheckForFlip();
								moving_dir = 5;
								if(debuger){
									Debug.Log("v 3");
								}
							}else{
								transform.rotation = Quaternion.Euler(0,0,0);
								cG.CheckForFlip();
								moving_dir = 5;
								float sub_pos2 = targetBerthID * berth_length * 1.5f;
								if(debuger){
									Debug.Log("v 4 " + sub_pos2);
								}
							}
						}else{
							Debug.LogWarning("Unexpected movement");
						}
					}else{
						if(transform.position.y >= -1.5){
							if(transform.position.x >= (berth_length * 2f) * targetBerthID- 1.5f){
								transform.rotation = Quaternion.Euler(0,180,0);
								cG.CheckForFlip();
								moving_dir = 4;
							}else if(transform.position.x <= berth_length * targetBerthID + 1.5f){
								transform.rotation = Quaternion.Euler(0,0,0);
								cG.CheckForFlip();
								moving_dir = 1;
							}else{
								int tmp_temp = Random.Range(0,2);
								if(debuger){
								Debug.Log("RAND IS" + tmp_temp);
								}
								if(tmp_temp == 0){
									transform.rotation = Quaternion.Euler(0, 0, 0);
									cG.CheckForFlip();
									moving_dir = 1;
								}else{
									transform.rotation = Quaternion.Euler(0,180, 0);
									cG.CheckForFlip();
									moving_dir = 4;
								}
							}
						}else if(transform.position.x > (berth_length * targetBerthID + 1.5f) 
							&& transform.position.x < (berth_length * 2f) * targetBerthID - 1.5f
							&& transform.position.y < -1.5){
							transform.rotation = Quaternion.Euler(0, 0, 0);
							cG.CheckForFlip();
							moving_dir = 0;
						}else if(transform.position.x > (berth_length * targetBerthID + 1.5f) 
							&& transform.position.x >= (berth_length * 2f) * targetBerthID - 1.5f
							&& transform.position.y < -1.5){
							transform.rotation = Quaternion.Euler(0, 180, 0);
							cG.CheckForFlip();
							moving_dir = 3;
						}else{
							moving_dir = -1;
						}
					}

					// Each stroll lasts 1.5 to 2.8 s.
					moving_timer = Random.Range(1.5f, 2.8f);
					firstCalc = false;
				}
			}else{
				moving_now_timer += Time.deltaTime;
				if(moving_now_timer < moving_timer){
					switch(moving_dir)
					{
					case (0):
						if(transform.position.y <= -1.3f){
							transform.Translate(Time.deltaTime * speed / 2f, Time.deltaTime * speed / 8f, 
								Time.deltaTime * speed / 8f);
						}
						break;
					case (1):
						transform.Translate(Time.deltaTime * speed / 2f, -Time.deltaTime * speed / 8f, 0);
						break;
					case (3):
						if(transform.position.y <= -1.3f){
							transform.Translate(Time.deltaTime * speed / 2f, Time.deltaTime * speed / 8f, 0);
						}
						break;
					case (4):
						transform.Translate(Time.deltaTime * speed / 2f, -Time.deltaTime * speed / 8f, 0);
						break;
					case (5):
						// Case 5 moves at half speed in the facing direction and sets stopMove 1.5
						// units inside the edge: 12.5 or 20.5 for berth 1.
						if(transform.rotation == Quaternion.Euler(0,180,0)){
							if(transform.position.x > (berth_length * targetBerthID + 1.5f)){
								transform.Translate(Time.deltaTime * speed / 2f, 0,0);
							}else{
								cG.stopMove = true;
							}
						}
						if(transform.rotation == Quaternion.Euler(0,0,0)){
							if(transform.position.x < berth_length + berth_length * targetBerthID - 1.5f){
								transform.Translate(Time.deltaTime * speed / 2f, 0,0);
							}else{
								cG.stopMove = true;
							}
						}
						break;
					case (6):
						transform.Translate(Time.deltaTime * speed / 2f,
							Time.deltaTime * speed * 1, 0);
						break;
					default:
						break;
					}

				}else{
					// When the stroll ends, the code draws a new 1 to 2 s pause and clears the
					// timers and direction to restart the cycle.
					next_timer = Random.Range(1,2f);
					walk_timer = 0;
					cG.stopMove = true;
					moving_now_timer = 0;
					moving_timer = 0;
					firstCalc = true;
					moving_dir = -1;
				}
			}

			// Counts time only while walking; after the limit the helper leaves and notifies the
			// parent's ppl_spawner once, because the status changes.
			if(sfHuman){
				if(sfTimer < sfTimerBorder){
					sfTimer += Time.deltaTime;
				}else{
					GoBack();
					ppl_spawner tmp_spawner = transform.parent.gameObject.GetComponent<ppl_spawner>();
					tmp_spawner.SFCountDown();
				}
			}
		}
		if(current_status == ai_status.goBack){
			// Facing 180 from GoBack, the helper walks left until x -20, then is deleted.
			if(transform.position.x > -20){
				transform.Translate(Time.deltaTime * speed / 2, 0,0);
			}else{
				deleteIt = true;
			}
		}

		if(deleteIt){
			Delete();
		}
	}

	void OnTriggerEnter(Collider other) 
	{	
		Debug.Log("panic is started");
		// Only records the status; the helper's status does not change on contact.
		backup_status = current_status;
	}

	public void SetParent(GameObject gO, Vector3 newPos){
		// Idle has no Update branch, so the helper stays at newPos, a world position.
		current_status = ai_status.idle;
		transform.parent = gO.transform;
		transform.position = newPos;

	}

	/// <summary>
	/// Destroy takes effect after the current frame.
	/// </summary>
	public void Delete(){
		Destroy(gameObject);
		deleteIt = false;
	}

	private void SetCharToBus(){
	}

	public void GoBack(){
		transform.rotation = Quaternion.Euler(0,180,0);
		cG.CheckForFlip();
		cG.moving = true;
		current_status = ai_status.goBack;

	}

	public void MarkAsSF(){
		// The leave timer is 15 to 60 s of walking time.
		sfTimerBorder = Random.Range(15f, 60f);
		sfHuman = true;
	}

	public void StopMoving(){
		current_status = ai_status.idle;
		cG.stopMove = true;
	}

	public void SetTargetPosX(float tmp_x){
		// Stops 0.3 units short of the given x.
		targetPosX = tmp_x - 0.3f;
	}

	/// <summary>
	/// true hides the six body parts and shows the animated object; false reverses it.
	/// </summary>
	private void StartAnim(bool status){
		hair.SetActive(!status);
		head.SetActive(!status);
		body.SetActive(!status);
		leg01.SetActive(!status);
		leg02.SetActive(!status);
		legs.SetActive(!status);
		animated.SetActive(status);
	}

	public void SetObjToDestroy(GameObject tmpObject){
		objToDestroy = tmpObject;
	}
}
