/*
 * Bobs an object by adding y_pos to its height on each tick of more than 0.02 s, with y_pos
 * stepping by 0.01 between -0.01 and 0.01. Starting from 0 with up true, the offsets run -0.01,
 * -0.01, 0, 0.01, 0.01, 0 and repeat; they sum to zero, so the object comes back to its start.
 */
using UnityEngine;

public class loader_updown : MonoBehaviour {
	[SerializeField]
	private float y_pos;
	private float timer;
	[SerializeField]
	private bool up;
	private float deltaY = 0.01f;
	private void Update () 
	{
		timer += Time.deltaTime;
		if(timer > 0.02)

		{
		if(up && y_pos > -deltaY)
			y_pos -= 0.01f;
		else if(up && y_pos <= -deltaY)
		{
			up = false;
			y_pos = -deltaY;
		}
		else if(!up && y_pos < deltaY)
			y_pos += 0.01f;
		else if(!up && y_pos >= deltaY)
		{
			up = true;
			y_pos = deltaY;
		}
		timer = 0f;
			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + y_pos, this.transform.position.z); 
		}
	}
}
