/*
 * Switches a farm render between idle and working: StartAnimation hides the door and shows the
 * loader, and StopAnimation reverses both.
 */
using UnityEngine;

public class FarmViewControl : MonoBehaviour {


	
	[SerializeField]
	private Transform door;
	[SerializeField]
	private Transform loader;
	

	
	public void StartAnimation(){
		door.gameObject.SetActive(false);
		loader.gameObject.SetActive(true);
	}
	
	public void StopAnimation(){
		door.gameObject.SetActive(true);
		loader.gameObject.SetActive(false);
	}

}
