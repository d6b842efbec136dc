/*
 * Moves a drop down and left in world space at (-4, -8) units per second, and destroys it below y
 * = -3.
 */
using UnityEngine;

public class rain_down : MonoBehaviour {

	void Update () {
		this.transform.Translate(-Time.deltaTime*4f, -Time.deltaTime*8f, 0f, null);
		if(this.transform.position.y < -3f)
			Destroy(this.gameObject);
	}


}
