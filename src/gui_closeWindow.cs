using UnityEngine;

/// <summary>
/// Clicking the collider asks the main GUI control to close window 1, the one guiClick opens.
/// </summary>
public class gui_closeWindow : MonoBehaviour {

	// Use this for initialization
	gui_main_control gui_controlScript;
	void Start () {
		gui_controlScript = GameObject.Find("Main Camera").GetComponent<gui_main_control>();
	}
	
	void OnMouseDown()
	{
		gui_controlScript.RenderWindow(1,0);
	}
}
