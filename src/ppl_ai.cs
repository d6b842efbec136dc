/*
 * Runs one pedestrian as a state machine that Update steps once per frame on current_status. A
 * character with a berth index walks right to a point inside that berth and reports itself to its
 * parent with the AddHuman message. It then alternates random pauses with short strolls between
 * the berth edges; a negative index instead gives a free stroll over a range scaled by its size.
 * Any trigger contact starts a short vertical dodge, after which the saved status returns. GoBack
 * sends the character left until it is destroyed, and PrepareToGoToHall leads to a walk into the
 * hall, where the parent's ppl_control takes the object over and deactivates it.
 */
using UnityEngine;

public class ppl_ai : MonoBehaviour 
{
	public enum ai_status {
		unsetted, moving, mad_moving,walking, panic, idle, goBack, goToHall, prepareGoToHall, inHall
	};
	/// <summary>
	/// Berth index; each berth spans berth_length units, so berth 2 covers x 22 to 33. A negative
	/// value selects a free-stroll range in the walking state.
	/// </summary>
	public int targetBerthID = -1;
	private bool tmp_debugger = false;
	private bool debuger = true;
	/// <summary>
	/// World units per second; strolls and exits move at half of it.
	/// </summary>
	short speed = 2;

	[SerializeField]
	private ai_status current_status;
	/// <summary>
	/// Status to restore when a panic ends; set only by OnTriggerEnter.
	/// </summary>
	private ai_status backup_status;

	private float berth_start = 1f;
	private float berth_end = 10f;
	private float berth_length = 11f;

	/// <summary>
	/// next_timer is the pause length before the next stroll, and walk_timer counts up toward it.
	/// </summary>
	float next_timer;
	float walk_timer;

	/// <summary>
	/// Selects the translation case in the stroll switch; -1 matches no case, so the character
	/// stands still for that stroll.
	/// </summary>
	int moving_dir = -1;
	float moving_timer;
	float moving_now_timer;

	/// <summary>
	/// True while pausing and choosing a direction, false while a stroll is running.
	/// </summary>
	private bool firstCalc = true;

	private float panic_timer;
	private float panic_now_timer;
	private bool panic_firstCalc = true;
	private bool panic_move_down;
	public bool deleteIt;

	/// <summary>
	/// Set by MarkAsSF. Once sfTimer passes sfTimerBorder during walking, the character leaves.
	/// </summary>
	private bool sfHuman = false;
	private float sfTimerBorder;
	private float sfTimer;

	tk2dSprite sprite;
	character_generator cG;
	/// <summary>
	/// Random offset added to the arrival point, so characters bound for the same berth stop at
	/// different x.
	/// </summary>
	private float startPos;

	//--SETTINGS--
	void Start () 
	{
		cG = GetComponent<character_generator>();
		// The status can be preset through the inspector or SetStatus; Start replaces only
		// unsetted.
		if (current_status == ai_status.unsetted) {
				Debug.LogWarning("unsetted!" + targetBerthID);
				if (targetBerthID < 0) {
						Debug.LogWarning("setted to walking");
						current_status = ai_status.walking;
				} else {
						current_status = ai_status.moving;
				}
		}
		cG.moving = true;

		walk_timer = 0;
		sprite = GetComponent<tk2dSprite>();
		if(debuger){
			Debug.Log("Start " + transform.position.x);
		}
		startPos = Random.Range(1f, 4f);
	}
	
	void Update () 
	{
		if(current_status == ai_status.moving && targetBerthID >= 0){
			// Arrival x is 11 * berth + 1.5 + startPos, so berth 2 with startPos 3 stops at 27.5.
			if(transform.position.x < berth_length * targetBerthID + 1.5f + startPos){
				transform.Translate(Time.deltaTime * speed, 0, 0);
			}else{
				// Needs a parent whose components take AddHuman with the berth index.
				transform.parent.SendMessage("AddHuman", targetBerthID);
				current_status = ai_status.walking;
				if(tmp_debugger){
					Debug.LogWarning("fuck02");
				}
				cG.stopMove = true;

				if(tmp_debugger){
					Debug.LogWarning ("test2");
				}
				// The first pause lasts 1 to 2 s before the first stroll is chosen.
				next_timer = Random.Range(1f, 2f);
				if (cG.worker) {
					GameObject tmp_berth = GameObject.Find ("berth_building(Clone)");
				}
			}
		}else if(current_status == ai_status.walking)
		{
			if(firstCalc){
				walk_timer += Time.deltaTime;
				if(walk_timer > next_timer){
					cG.moving = true;
					int tmp_mover = 0;
					if(tmp_mover == 0){
						float pos_low;
						// Stroll bounds lie 1 unit inside the berth: berth 2 gives 23 to 31. A
						// negative index -3 gives 1 to 33.
						if(targetBerthID >= 0){
							pos_low = berth_length * targetBerthID + 1;
						}else{
							pos_low = 1;
						}
						float pos_high;
						if(targetBerthID >= 0){
							pos_high = berth_length * targetBerthID + berth_length - 1;
						}else{
							pos_high = berth_length * (-targetBerthID);
						}
						// At or past an edge, the character turns to face inward. Rotation y 180
						// makes the local-space Translate move left, and rotation 0 moves it
						// right.
						if(transform.position.x >= pos_high){
							transform.rotation = Quaternion.Euler(0,180,0);
							cG.CheckForFlip();
							moving_dir = 5;
							if(debuger){
								Debug.Log("v 1" + transform.position.x);
							}
						}else if(transform.position.x <= pos_low){
							transform.rotation = Quaternion.Euler(0,0,0);
							cG.CheckForFlip();
							moving_dir = 5;
							if(debuger){
								Debug.Log("v 2 " + transform.position.x);
							}
						}else if(transform.position.x > pos_low && transform.position.x < pos_high){
							// Midpoint of the range: the berth centre (berth 2 gives 27.5), or
							// half the free range for negative indices.
							float sub_pos;
							if(targetBerthID >= 0){
								sub_pos = berth_length * targetBerthID + 5.5f;
							}else{
								sub_pos = (-targetBerthID) * berth_length/2f;
							}
							bool tmpDir;
							if(transform.position.x > sub_pos){
								tmpDir = true;
							}else{
								tmpDir = true;
							}
							// The integer Random.Range excludes its upper bound, so this is a coin
							// flip between 0 and 1.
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
						// Case 5 walks at half speed in the facing direction and sets stopMove 1.5
						// units inside the edge: 23.5 and 31.5 for berth 2, or 1 and 11 * |index|
						// for a negative index.
						if(transform.rotation == Quaternion.Euler(0,180,0)){
							if(transform.position.x > (targetBerthID >= 0 ? berth_length * targetBerthID + 1.5f : 1f)){
								transform.Translate(Time.deltaTime * speed / 2f, 0,0);
							}else{
								cG.stopMove = true;
							}
						}
						if(transform.rotation == Quaternion.Euler(0,0,0)){
							if(transform.position.x < (targetBerthID >= 0 ? berth_length + berth_length * targetBerthID - 1.5f : berth_length * (-targetBerthID))){
								transform.Translate(Time.deltaTime * speed / 2f, 0,0);
							}else{
								cG.stopMove = true;
							}
						}
						if(debuger){
							Debug.LogWarning ("test4: curPos" + (berth_length * targetBerthID + 1.5f));
						}
						break;
					case (6):
						transform.Translate(Time.deltaTime * speed / 2f,
						                    Time.deltaTime * speed * 1, 0);
						break;
					default:
						break;
					}
					if(debuger){
						Debug.LogWarning("selector is " + moving_dir);
					}
				}else{
					// When the stroll ends, the code draws a new 1 to 2 s pause and resets every
					// timer and the direction, so the next frame starts the pause-and-choose phase
					// again.
					next_timer = Random.Range(1,2f);
					walk_timer = 0;
					cG.stopMove = true;
					if(debuger){
						Debug.LogWarning("test5");
					}
					moving_now_timer = 0;
					moving_timer = 0;
					firstCalc = true;
					moving_dir = -1;
				}
			}

			// Runs every walking frame, apart from the pause and stroll. GoBack leaves the walking
			// status, so SFCountDown is called once. The parent needs a ppl_spawner.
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
		else if(current_status == ai_status.panic)
		{
			// The first panic frame sets a 0.3 s dodge. The character moves up if it is at or
			// above y -1.8, otherwise down.
			if(panic_firstCalc){
				panic_timer = 0.3f;
				panic_firstCalc = false;
				if(transform.position.y >= -1.8f){
					panic_move_down = false;
				}else{
					panic_move_down = true;
				}
				Debug.Log("First Calc");
			}else{
				panic_now_timer += Time.deltaTime;
				Debug.Log("Second Calc");
				if(panic_now_timer < panic_timer){
						// World space keeps the dodge vertical whatever the facing. Movement halts
						// at y -1.4 going up or -2.2 going down, while the timer still runs.
						if(!panic_move_down && transform.position.y < -1.4f){
							transform.Translate(0,
							                    (Time.deltaTime * speed),
							                    0, Space.World);
						}else if(panic_move_down && transform.position.y > -2.2f){
							transform.Translate(0,
							                    -(Time.deltaTime * speed),
							                    0, Space.World);
						}
				}else{
					panic_firstCalc = true;
					panic_now_timer = 0;
					current_status = backup_status;	
				}
			}
		}else if(current_status == ai_status.goBack){
			// GoBack turned the character to 180, so this moves it left until x reaches -20, then
			// marks it for deletion.
			if(transform.position.x > -20){
				transform.Translate(Time.deltaTime * speed / 2, 0,0);
			}else{
				deleteIt = true;
			}
		}else if(current_status == ai_status.prepareGoToHall){
			Debug.LogWarning("status is prepare to hall");
			GoToHall();
		}else if(current_status == ai_status.goToHall){
			// Faces left from GoToHall, so the character walks left until x -9.
			if(transform.position.x > -9){
				transform.Translate(Time.deltaTime * speed / 2, 0, 0);
			}else{
				// Counts the character into the hall and raises its sorting order. It then hands
				// the object to the buffer zone before disabling both components and deactivating
				// it.
				ppl_control tmp_control = transform.parent.GetComponent<ppl_control>();
				tmp_control.IncreasePPlCount();
				current_status = ai_status.inHall;
				cG.humanSortingOrder = 2;
				cG.UpdateSortingOrder();
				tmp_control.MoveToBufferZone(gameObject);
				transform.rotation = Quaternion.Euler(0,0,0);
				cG.CheckForFlip();
				cG.enabled = false;
				this.enabled = false;
				gameObject.SetActive(false);
			}
		}

		// deleteIt is public, so other scripts can also set it. It is checked after the state step
		// of each frame.
		if(deleteIt){
			Delete();
		}
	}

	void OnTriggerEnter(Collider other) 
	{	
		Debug.Log("panic is started");
		// A second contact during a panic keeps the status saved on the first contact.
		if(current_status != ai_status.panic){
			backup_status = current_status;
		}
		current_status = ai_status.panic;
	}

	/// <summary>
	/// Idle has no Update branch, so the character stays at newPos, which is a world position
	/// applied after reparenting.
	/// </summary>
	public void SetParent(GameObject gO, Vector3 newPos){
		current_status = ai_status.idle;
		transform.parent = gO.transform;
		transform.position = newPos;

	}

	/// <summary>
	/// Destroy takes effect after the current frame, so resetting the flag afterwards still runs.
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
		if(tmp_debugger){
			Debug.LogWarning("test1");
		}
	}

	/// <summary>
	/// GoToHall runs from Update on the next frame.
	/// </summary>
	public void PrepareToGoToHall(){
		Debug.LogWarning("prepare start");
		tmp_debugger = true;
		current_status = ai_status.prepareGoToHall;
	}

	public void GoToHall(){
		Debug.LogWarning("Now ready ");
		current_status = ai_status.goToHall;
		if(cG == null){
			Debug.LogWarning("no cg found");
		}
		cG.tmp_debug = true;
		cG.stopMove = false;
		cG.moving = true;
		// Facing 180 makes the goToHall branch move the character left.
		transform.rotation = Quaternion.Euler(0,180,0);
		cG.CheckForFlip();
	}

	/// <summary>
	/// A call made before Start keeps this status, because Start overrides only unsetted.
	/// </summary>
	public void SetStatus(ai_status tmp_status){
		current_status = tmp_status;
	}
}
