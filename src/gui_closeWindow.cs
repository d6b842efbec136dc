using UnityEngine;

/// <summary>
/// Clicking the collider pauses the editor instead of closing anything; the looked-up control is
/// not used.
/// </summary>
public class gui_closeWindow : MonoBehaviour {

	// Use this for initialization
	gui_main_control gui_controlScript;
	void Start () {
		gui_controlScript = GameObject.Find("Main Camera").GetComponent<gui_main_control>();
	}
	
	void OnMouseDown()
	{
		Debug.Break();
	}
}
