/*
 * On Start, subscribes ButtonAutoFire to the sibling tk2dButtonParam's ButtonAutoFireEvent; every
 * handler only logs, and the other three are not subscribed here.
 */
using UnityEngine;

public class gui_button_delegate : MonoBehaviour {

    private tk2dButtonParam button;
    public bool gasButton = false;
    public bool stopButton = false;
    private camera_move_scroll cMs;
	// Use this for initialization
	void Start () {
        button = GetComponent<tk2dButtonParam>();
        button.ButtonAutoFireEvent += ButtonAutoFire;
	}
	
    void ButtonPressed(tk2dButtonParam source) {
        Debug.Log("Pressed");
    }
    void ButtonAutoFire(tk2dButtonParam source) {
        Debug.Log("Autofire");
    }
    void ButtonDown(tk2dButtonParam source) {
        Debug.Log("Down");
    }
    void ButtonUp(tk2dButtonParam source) {
        Debug.Log("Up");
    }
}
