// Stand-in for NGUI's UIButtonMessage: while enabled, a click sends functionName to target (itself when no target is set),
// with the clicked object as the argument, as NGUI does.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnMouseUpAsButton()
    {
        if (!enabled || string.IsNullOrEmpty(functionName)) return;
        if (target == null) target = gameObject;
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
