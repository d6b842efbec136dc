/*
 * Spins the object about one local axis at speed degrees per second, in the negative direction.
 */
using UnityEngine;

public class Sun_Rotate : MonoBehaviour {
	public bool x = false;
	public bool y = false;
	public bool z = false;
	public int speed = 100;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Only the first set flag counts.
		if (x == true)
		{
			transform.Rotate(-Time.deltaTime*speed,0,0);
		} 
		else if (y == true)
		{
			transform.Rotate(0,-Time.deltaTime*speed,0);
		}
		else if (z == true)
		{
			transform.Rotate(0,0,-Time.deltaTime*speed);
		}
	}
}
