/*
 * On Start, points this button at "_GUIControl" with parameter 0, keeping its message name.
 */
using UnityEngine;

public class gui_close_parent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		tk2dButtonParam btnParam = GetComponent<tk2dButtonParam>();
		btnParam.param = 0;
        btnParam.targetObject = GameObject.Find("_GUIControl");
	}
}
