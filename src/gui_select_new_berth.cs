using UnityEngine;

/// <summary>
/// Sends this button's NGUI and 2D Toolkit clicks to the _GUIControl object, which is found by name
/// at start.
/// </summary>
public class gui_select_new_berth : MonoBehaviour {

	public UIButtonMessage tmp_pressed;
	public tk2dButton tmp_button;

	// Use this for initialization
	void Start () {
	
		tmp_pressed = GetComponent<UIButtonMessage>();
		tmp_button = GetComponent<tk2dButton>();
		
		tmp_pressed.target = GameObject.Find("_GUIControl");
		tmp_button.targetObject = GameObject.Find("_GUIControl");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
