/*
 * Rocks the object about the world Z axis through its own position on a timer: one opening swing,
 * then endless alternating swings twice as long.
 */
using UnityEngine;

public class ShipWiggle : MonoBehaviour {

private float amplitude = 0.5f;
private float testAngle = 1; 
private bool firstGo = true;
private float slideSpeed = 3f;
private bool side = false;

private Vector3 defaultAxis = new Vector3(0,0,1);
private float timer = 0f;
	// Use this for initialization
	void Start () {
		// Defaults give 1.5, so swings turn 0.75 degrees per second.
		slideSpeed = slideSpeed*amplitude;;
	}
	
	// Update is called once per frame
	void Update () {
		if(firstGo&&timer<amplitude){
			//Move on  angle to left
			transform.RotateAround(transform.position, defaultAxis, testAngle/2 * Time.deltaTime*slideSpeed);
			
			timer+= Time.deltaTime;
		}else if(firstGo){
			firstGo = false;
			timer  = 0;
		}
		if(!firstGo){
			// Each later swing lasts amplitude * 2 seconds, so the half-length opening swing keeps
			// the motion centred on the start angle.
			if(timer					<amplitude*2&&!side){
				//Move on  angle to left
				transform.RotateAround(transform.position, defaultAxis, -testAngle/2 * Time.deltaTime*slideSpeed);
				timer+= Time.deltaTime;
			}else if(!side){
				side = true;
				timer = 0;
			}
			if(timer<amplitude*2&&side){
				transform.RotateAround(transform.position, defaultAxis, testAngle/2 * Time.deltaTime*slideSpeed);
				
				timer+= Time.deltaTime;
			}else if(side){
				
				side = false;
				timer = 0;
			}
		}
		
	}
	
	
}
