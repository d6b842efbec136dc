using UnityEngine;

/// <summary>
/// The project's tk2d button with an int param (Harbor). While enabled and not given a negative priority, pressing it shows
/// buttonDownSprite and fires ButtonAutoFireEvent once and then every frame while it is held; a click sends messageName
/// with param to targetObject, and the sprite goes through buttonPressedSprite back to buttonUpSprite.
/// </summary>
public class tk2dButtonParam : MonoBehaviour {

	public delegate void ButtonHandlerDelegate(tk2dButtonParam source);
	public event ButtonHandlerDelegate ButtonAutoFireEvent;

	public GameObject targetObject;
	public string messageName = "";
	public int param;
	public string buttonDownSprite = "";
	public string buttonUpSprite = "";
	public string buttonPressedSprite = "";
	// -1 marks the button as inactive (gui_vehicle_control.ActivateUnload).
	public int priority;

	private bool held;

	private bool CanPress() { return enabled && priority >= 0; }

	private void SetButtonSprite(string spriteName) {
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null && !string.IsNullOrEmpty(spriteName)) sprite.SetSprite(spriteName);
	}

	void OnMouseDown() {
		if (!CanPress()) return;
		SetButtonSprite(buttonDownSprite);
		held = true;
		if (ButtonAutoFireEvent != null) ButtonAutoFireEvent(this);
	}

	void Update() {
		if (held && ButtonAutoFireEvent != null) ButtonAutoFireEvent(this);
	}

	void OnMouseUp() {
		held = false;
	}

	void OnMouseUpAsButton() {
		if (!CanPress()) return;
		SetButtonSprite(buttonPressedSprite);
		if (targetObject != null) targetObject.SendMessage(messageName, param, SendMessageOptions.DontRequireReceiver);
		SetButtonSprite(buttonUpSprite);
	}
}
