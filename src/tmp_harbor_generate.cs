using UnityEngine;

/// <summary>
/// Temporary harbor generator on "_GUIControl"; gui_message_hendler.AddShipToBerth only switches it
/// on and off.
/// </summary>
public class tmp_harbor_generate : MonoBehaviour {
}
