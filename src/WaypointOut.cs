/*
 * Exposes one inspector-set target transform for waypoints named out.
 */
using UnityEngine;

public class WaypointOut : MonoBehaviour
{
    [SerializeField]
    private Transform target;

    public Transform GetTargetPos()
    {
        return target;
    }
}
