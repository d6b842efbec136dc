/*
 * Returns a random berth point with x kept 1 unit inside each end and y between -1.1 and -2.4 by
 * default.
 */
using UnityEngine;

public class service_control : MonoBehaviour {
	public float berthLength = 11.36f;
	public float berthHeight = 1.50f;

	public Vector3 GetRandomPointOnBerth(){
		float tmp_x = Random.Range(1.0f, berthLength - 1.0f);
		float tmp_z = Random.Range(0.1f, berthHeight - 0.1f);
		Vector3 point = new Vector3(tmp_x, -1.0f - tmp_z, 0.0f);
		return point;
	}
}
