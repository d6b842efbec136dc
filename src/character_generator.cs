/*
 * Dresses a layered character rig with random sprites and animates its legs while it walks. Start
 * picks girl or boy, scans this object and its children by name, gives head, hair, body, legs,
 * leg01 and leg02 a tk2d sprite plus the shared humanSortingOrder, stores the leg rest positions
 * and then runs CheckForFlip. worker, helper, fliped and humanSortingOrder are read in Start, so
 * they must be set before it runs. Update swings the legs in alternating half-steps while moving
 * is set, and a stopMove request snaps them back to rest.
 */
using UnityEngine;

public class character_generator : MonoBehaviour {

	// Zvlast generator pro holky a zle pro kluky
	private int boy_heads = 3;
	/// <summary>
	/// Variant counts per part; a count n lets Random.Range(0, n) choose suffixes 0 to n-1.
	/// </summary>
	private int boy_hairs = 9;
	private int boy_body = 7;
	private int boy_legs = 4;
	private int girl_heads = 2;
	private int girl_hairs = 7;
	private int girl_body = 5;
	private int girl_legs = 4;
	private int max_heads;
	private int max_hairs;
	private int max_body;
	private int max_legs;
	private bool generated = false;
	public bool moving = false;
	public bool stopMove = false;
	public bool fliped = false;
	public bool girl;
	public bool worker;
	public bool helper;

	private GameObject leftLeg;
	private GameObject rightLeg;
	private float rightPos;
	private float leftPos;
	/// <summary>
	/// False while the left leg swings and lifts, true while the right leg does.
	/// </summary>
	private bool backstep;
	private float l_leg_y;
	/// <summary>
	/// Legs slide 1/speed = 0.2 units per second, so a 0.16 half-step takes 0.8 seconds.
	/// </summary>
	private int speed = 5;
	private Vector3 defaultLeft;
	private Vector3 defaultRight;
	private GameObject tmp_hair;
	private GameObject tmp_body;
	public float tmpYRot;
	public int humanSortingOrder;
	private charVisual charV;
	public bool tmp_debug;
    // Use this for initialization
    public void Start () {

		// if girl // 60% chance
		int girlBig = Random.Range(0,100);
		// Range(0,100) yields 0 to 99, and 0 to 59 is 60 of those values, hence a 60% chance of a
		// girl.
		if (girlBig < 60) {
			girl = true;
		}
		else {
			girl = false;
		}

		if (girl) {
			max_heads = girl_heads;
			max_hairs = girl_hairs;
			max_body = girl_body;
			max_legs = girl_legs;
		}
		else {
			max_heads = boy_heads;
			max_hairs = boy_hairs;
			max_body = boy_body;
			max_legs = boy_legs;
		}
	 	// nastaveni atributu 

		// vyber childy:
		Transform[] allTransforms = this.GetComponentsInChildren<Transform>();
		// predem vySmahneme noghy!
		int legsID = Random.Range(0, max_legs);
		// GetComponentsInChildren also returns this object's own transform; legsID is chosen once
		// beforehand so the legs sprite and both single-leg sprites share one variant.
		foreach(Transform transf in allTransforms) {
 			// nastavime head
			if (transf.gameObject.name == "head") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SetSprite(SetHead(Random.Range(0, max_heads)));
				Debug.LogWarning("goahead "+humanSortingOrder);
				curSprite.SortingOrder = humanSortingOrder;
				// Girl parts sit lower, and the small x nudge changes sign when fliped is set.
				if (girl) {
					if (!fliped)
						transf.position += new Vector3(0.02f, -0.14f, 0);
					else 
						transf.position += new Vector3(-0.02f, -0.14f, 0);
				}
			}
			if (transf.gameObject.name == "hair") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SetSprite(SetHair(Random.Range(0, max_hairs)));
				tmp_hair = transf.gameObject;
				curSprite.SortingOrder = humanSortingOrder;
				if (girl) {
					if (!fliped)
						transf.position += new Vector3(0.02f, -0.06f, 0);
					else 
						transf.position += new Vector3(-0.02f, -0.06f, 0);
				}
			}
			if (transf.gameObject.name == "body") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SetSprite(SetBody(Random.Range(0, max_body)));
				tmp_body = transf.gameObject;
				curSprite.SortingOrder = humanSortingOrder;
				if (girl) {
					if (!fliped)
						transf.position += new Vector3(0, -0.04f, 0);
					else 
						transf.position += new Vector3(0, -0.04f, 0);
				}
			}
			if (transf.gameObject.name == "legs") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SetSprite(SetLegs(legsID));
				curSprite.SortingOrder = humanSortingOrder;
			}
			if (transf.gameObject.name == "leg01") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SetSprite(SetLeg(legsID));
				curSprite.SortingOrder = humanSortingOrder;
				leftLeg = transf.gameObject;
			}
			if (transf.gameObject.name == "leg02") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SetSprite(SetLeg(legsID));
				curSprite.SortingOrder = humanSortingOrder;
				rightLeg = transf.gameObject;
			}
			 
			
		}
		// leftLeg and rightLeg are read right after the loop, so the rig needs children named
		// leg01 and leg02; l_leg_y is the rest height both legs are snapped back to after each
		// half-step.
		l_leg_y = leftLeg.transform.localPosition.y;
		defaultLeft = leftLeg.transform.localPosition;
		defaultRight = rightLeg.transform.localPosition;

		// This equals the current yaw, so the CheckForFlip call in Start acts only when fliped is
		// set; later calls also act after the yaw changes.
		tmpYRot = gameObject.transform.rotation.eulerAngles.y;

		generated = true;

		CheckForFlip();

	}
	
	// Update is called once per frame
	void Update () {
		// generated keeps the walk cycle from touching the legs before Start has found them.
		if (moving && generated) {
			if (leftPos < 0.16f && !backstep) {

				// Half-step A: leftPos and the left leg advance together, so the left leg slides
				// about 0.16 units right while the right leg slides the same distance left.
				leftPos += Time.deltaTime / speed;
				
				// left leg
				leftLeg.transform.localPosition += Vector3.right * Time.deltaTime / (float) speed;
	 	 		
				// rotation 
				if (leftPos < 0.08f) {
					leftLeg.transform.localPosition += Vector3.up * Time.deltaTime / 40;
				}
				else {
					leftLeg.transform.localPosition += Vector3.down * Time.deltaTime / 40;
				}
				
				// right leg
				rightLeg.transform.localPosition += Vector3.left * Time.deltaTime / (float) speed;
			}
			else if (!backstep) {
				// After this reset the backstep block below runs in the same frame, so half-step B
				// starts without a lost frame.
				leftPos = 0;
				backstep = true;
				leftLeg.transform.localPosition = new Vector3(leftLeg.transform.localPosition.x, l_leg_y, leftLeg.transform.localPosition.z);
			}

			// Half-step B mirrors A: both legs slide back the same distance and the right leg
			// lifts instead.
			if (leftPos < 0.16f && backstep) {

				leftPos += Time.deltaTime / speed;
				
				// left leg
				leftLeg.transform.localPosition += Vector3.left * Time.deltaTime / (float) speed;
	 	 		
				// rotation 
				if (leftPos < 0.08f) {
					rightLeg.transform.localPosition += Vector3.up * Time.deltaTime / 40;
				}
				else {
					rightLeg.transform.localPosition += Vector3.down * Time.deltaTime / 40;
				}
				
				// right leg
				rightLeg.transform.localPosition += Vector3.right * Time.deltaTime / (float) speed;
			}
			else if (backstep) {
				leftPos = 0;
				backstep = false;
				// The right leg is snapped to the left leg's rest height, so both legs must rest
				// at the same y.
				rightLeg.transform.localPosition = new Vector3(rightLeg.transform.localPosition.x, l_leg_y, rightLeg.transform.localPosition.z);
			}
		}

		// A one-shot request: stops the cycle, restores the stored rest positions, resets progress
		// and clears itself.
		if (stopMove) {
			if (tmp_debug)
				Debug.LogWarning("StopMove");
			moving = false;
			leftLeg.transform.localPosition = defaultLeft;
			rightLeg.transform.localPosition = defaultRight;
			rightPos = 0;
			leftPos = 0;
			backstep = false;
			stopMove = false;
		}
	}

	private string SetHead(int rand)
	{
		// Helpers get an empty head; with girl_heads at 2, girls only ever get ghead01 or ghead02.
		if (helper == true) {
			charV.head = "empty";
			return "empty";
		}
		if (!girl) 
		{
			// boy head;
			switch(rand) {
				case 0:
					charV.head = "head01";
					return "head01";
				case 1:
					charV.head = "head02";
					return "head02";
				case 2:
					charV.head = "head03";
					return "head03";
				default:
					charV.head = "head02";
					return "head02";
			}
		}
		else {
			// for girl:
			switch(rand) {
				case 0:
					charV.head = "ghead01";
					return "ghead01";
				case 1:
					charV.head = "ghead02";
					return "ghead02";
				case 2:
					charV.head = "ghead03";
					return "ghead03";
				default:
					charV.head = "ghead02";
					return "ghead02";
			}
		}
		
	}

	/// <summary>
	/// worker is checked before helper, so a character with both flags gets worker parts; otherwise
	/// the name is a prefix plus the index, e.g. hair4 for a boy with rand 4.
	/// </summary>
	private string SetHair(int rand) {
		// worker
		if (worker)
			return "workhair";

		if (helper)
			return "helperhair";

		string part;
		if (!girl) 
			part = "hair";
		else 
			part = "ghair";

		string[] parts = { part, rand.ToString() };
		string result = string.Join(string.Empty, parts);
		
		charV.hair = result;
		return result;
	}

	private string SetBody(int rand) {
		
		// worker 
		if (worker) 
			return "workbody";

		if (helper) 
			return "helperbody";

		string part;
		
		if (!girl) 
			part = "body";
		else 
			part = "gbody";

		string[] parts = { part, rand.ToString() };
		string result = string.Join(string.Empty, parts);
		charV.body = result;
		return result;
	}

	/// <summary>
	/// Unlike head, hair and body, leg names are not stored in charV.
	/// </summary>
	private string SetLegs(int rand) {
		
		// worker 
		if (worker)
			return "worklegs";

		if (helper)
			return "helperlegs";

		string part;
		
		if (!girl) 
			part = "legs";
		else 
			part = "glegs";

		string[] parts = { part, rand.ToString() };
		string result = string.Join(string.Empty, parts);
		
		return result;
	}

	private string SetLeg(int rand) {
		
		// worker 
		if (worker)
			return "workleg";
		
		if (helper)
			return "helperleg";

		string part;
		
		if (!girl) 
			part = "leg";
		else 
			part = "gleg";

		string[] parts = { part, rand.ToString() };
		string result = string.Join(string.Empty, parts);
		return result;
	}

	public void Move() {
		moving = true;
	}

	public void CheckForFlip() {
		// A 180 degree yaw reverses local z relative to the world, so negating hair and body z on
		// each yaw change keeps their world depth order; e.g. a local z of -0.1 becomes 0.1.
		if (tmpYRot != gameObject.transform.rotation.eulerAngles.y || fliped) {
			tmp_hair.transform.localPosition = new Vector3(tmp_hair.transform.localPosition.x, tmp_hair.transform.localPosition.y, -(tmp_hair.transform.localPosition.z));
			tmp_body.transform.localPosition = new Vector3(tmp_body.transform.localPosition.x, tmp_body.transform.localPosition.y, -(tmp_body.transform.localPosition.z));

			fliped = false;

			tmpYRot = gameObject.transform.rotation.eulerAngles.y;
		}
	}

	/// <summary>
	/// Holds the sprite names written by SetHead, SetHair and SetBody.
	/// </summary>
	public struct charVisual {
		public string head;
		public string hair;
		public string body;
		public string legs;
		public string leg01;
		public string leg02;
	}

	public void ClearSortingOrder()
	{
	}

	/// <summary>
	/// Reapplies humanSortingOrder to the six named parts, so set the field before calling.
	/// </summary>
	public void UpdateSortingOrder()
	{
		Transform[] allTransforms = this.GetComponentsInChildren<Transform>();
		foreach(Transform transf in allTransforms) {
 			// nastavime head
			if (transf.gameObject.name == "head") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SortingOrder = humanSortingOrder;
			}
			if (transf.gameObject.name == "hair") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SortingOrder = humanSortingOrder;
			}
			if (transf.gameObject.name == "body") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SortingOrder = humanSortingOrder;
			}
			if (transf.gameObject.name == "legs") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SortingOrder = humanSortingOrder;
			}
			if (transf.gameObject.name == "leg01") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SortingOrder = humanSortingOrder;
			}
			if (transf.gameObject.name == "leg02") {
				tk2dSprite curSprite = transf.GetComponent<tk2dSprite>();
				curSprite.SortingOrder = humanSortingOrder;
			}
		}
	}

}
