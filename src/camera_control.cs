/*
 * Puts this object's local x at -1 and keeps y and z.
 */
using UnityEngine;

public class camera_control : MonoBehaviour {
    public void FocusOnBus()
    {
        this.transform.localPosition = new Vector3(-1, transform.localPosition.y, transform.localPosition.z);
    }
}
