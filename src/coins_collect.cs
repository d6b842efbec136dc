/*
 * Plays a burst of six coins flying out of this object along mirrored quadratic Bezier arcs. Start
 * spawns the coins as children and builds, for each coin, a control point in allPoints1 and an end
 * point in allPoints2 around the start position. StartAnimation moves every coin to the start and
 * sets play_anim, after which Update places each coin on its curve and enables its
 * service_goToAlpha component.
 */
using System.Collections.Generic;
using UnityEngine;

public class coins_collect : MonoBehaviour {

	public bool play_anim = false;
	private float t = 0.0f;
	// bezier start point
	private Vector3 p0;

	private List<GameObject> allCoins = new List<GameObject>();
	private List<Vector3> allPoints1 = new List<Vector3>();
	private List<Vector3> allPoints2 = new List<Vector3>();

	public GameObject coin;
	private GameObject coinRender;

	public float speed = 0.1f;
	private bool set_values = true;
	private int max_coins = 6;

	// Use this for initialization
	void Start () {
		
		for (int i = 0; i < max_coins; i++) {
			GameObject curBtn = GameObject.Instantiate(coin, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1), Quaternion.identity);
			curBtn.transform.parent = this.transform;
			allCoins.Add(curBtn);
		}

		p0 = this.transform.position;

		// Each AddPoint adds a point and its x mirror, so three calls per list give the six
		// entries coins index by position; e.g. the first call adds (+0.5, +1) and (-0.5, +1)
		// relative to the start.
		AddPoint(1, p0, 0.5f, 1.0f);
		AddPoint(2, p0, 1.0f, -1.0f);
		AddPoint(1, p0, 0.75f, 1.5f);
		AddPoint(2, p0, 1.25f, -0.5f);
		AddPoint(1, p0, 0.25f, 1.25f);
		AddPoint(2, p0, 0.75f, -0.5f);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (play_anim) {
			// curveCoords
			int i = 0;
			foreach(GameObject coin in allCoins) {

				t += Time.deltaTime * speed;

				// x
				float x = (1 - t) * (1 - t) * p0.x + 2f * (1 - t) * t * allPoints1[i].x + t * t * allPoints2[i].x;

				// y
				float y = (1 - t) * (1 - t) * p0.y + 2f * (1 - t) * t * allPoints1[i].y + t * t * allPoints2[i].y;

				coin.transform.position = new Vector3(x, y, p0.z);
				
				i++;

				service_goToAlpha alpha = coin.GetComponent<service_goToAlpha>();
				alpha.enabled = true;


			}
		}
	}

	void AddPoint(int type, Vector3 pos, float a, float b) {
		
		// vnitrni obloucky
		Vector3 p1 = new Vector3(pos.x + a, pos.y + b, pos.z);
		if (type == 1)
			allPoints1.Add(p1);
		else if (type == 2)
			allPoints2.Add(p1);

		// vnejsi obluky
		Vector3 p2 = new Vector3(pos.x - a, pos.y + b, pos.z);
		if (type == 1)
			allPoints1.Add(p2);
		else if (type == 2)
			allPoints2.Add(p2);
		
	}

	public void StartAnimation() {
		// reset all the coins
		foreach(GameObject curCoin in allCoins) {
			p0 = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.2f);
			curCoin.transform.position = p0;
		}

		play_anim = true;
	}

}
