using UnityEngine;

public class disappearObject : MonoBehaviour {

	float timer = 0;
	Color tmp;

	SpriteRenderer sprRender;

	// Use this for initialization
	void Start () {
		sprRender = gameObject.GetComponent<SpriteRenderer> ();
		tmp = sprRender.color;
	}
	
	// Update is called once per frame
	void Update () {
		// Halving deltaTime makes the fade take two seconds: alpha reaches 0 at timer 1, which is
		// 2 real seconds.
		timer += Time.deltaTime/2f;
		if (timer < 1f) {
			tmp.a = 1f - timer;
			sprRender.color = tmp;
		}
		// Between timer 1 and 2 the sprite stays transparent. At the reset, alpha jumps back to 1
		// and the fade repeats every four seconds.
		if (timer > 2) {
			timer = 0;
		}
	}
}
