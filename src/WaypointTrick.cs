/*
 * Exposes two transforms set in the inspector: where a trick leads, and where a failed trick
 * leads.
 */
using UnityEngine;

public class WaypointTrick : MonoBehaviour {

    [SerializeField]private Transform trickTarget;
    [SerializeField]private Transform failTarget;

    public Transform GetTargetPos()
    {
        return trickTarget;
    }

    public Transform GetFailPos()
    {
        return failTarget;
    }
}
