using UnityEngine;

/// <summary>
/// The project's one-sprite tk2d button with an int param (Club): while enabled, a click sends messageName with param to
/// targetObject.
/// </summary>
public class tk2dButtonOneSprite : MonoBehaviour {

	public GameObject targetObject;
	public string messageName = "";
	public int param;

	void OnMouseUpAsButton() {
		if (enabled && targetObject != null) targetObject.SendMessage(messageName, param, SendMessageOptions.DontRequireReceiver);
	}
}
