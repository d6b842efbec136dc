/*
 * Periodically flies an instantiated seagull animation past this object: after 104 seconds of
 * waiting it is placed left of and behind this object, moved right each frame until its local x
 * reaches -10, then the wait starts again.
 */
using UnityEngine;

public class env_seagulFly : MonoBehaviour {

	public GameObject seagulAnim;

	private GameObject seagulAnimRender;

	private bool flyStart = false;
	private float next_time = 0;
	private float cur_time = 0;

	public float speed;

	// Use this for initialization
	void Start () {
		next_time = 104;
		cur_time = 0;
		seagulAnimRender = (GameObject)Instantiate(seagulAnim, new Vector3(-2,12,0), Quaternion.identity);
		seagulAnimRender.transform.parent = transform;
		// Divided once here, so an inspector speed of 50 moves the seagull 5 units per second.
		speed = speed/10f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!flyStart) {
			cur_time += Time.deltaTime;
			if (cur_time >= next_time) {
				cur_time = 0;
				seagulAnimRender.transform.position = new Vector3 (transform.position.x - 24, transform.position.y + 2, transform.position.z - 12);
				flyStart = true;
			}
		} else {
			if (seagulAnimRender.transform.localPosition.x < -10) {
				seagulAnimRender.transform.position = new Vector3 (seagulAnimRender.transform.position.x + Time.deltaTime * speed, 
					seagulAnimRender.transform.position.y,
					seagulAnimRender.transform.position.z);	
			} else {
				flyStart = false;
			}
		}
	}
}
