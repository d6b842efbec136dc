// Stand-in for 2D Toolkit's classic tk2dButton: while enabled, a click sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void OnMouseUpAsButton()
    {
        if (enabled && targetObject != null) targetObject.SendMessage(messageName);
    }
}
