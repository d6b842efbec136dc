/*
 * Clicking the collider asks the Main Camera GUI control to render window 1 with state 1.
 */
using UnityEngine;

public class guiClick : MonoBehaviour {

	public GameObject addNewShip;
	gui_main_control gui_controlScript;
	// Use this for initialization
	void Start () {
		gui_controlScript = GameObject.Find("Main Camera").GetComponent<gui_main_control>();

	}
	
	void OnMouseDown()
	{
		gui_controlScript.RenderWindow(1,1);
	}
}
