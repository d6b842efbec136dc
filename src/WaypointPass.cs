/*
 * Holds the kick target: passes send the ball there and gizmos draw a line to it.
 */
using UnityEngine;

public class WaypointPass : MonoBehaviour
{
    [SerializeField]
    private Transform kickTarget;

    public Vector3 GetKickPos()
    {
        return kickTarget.position;
    }

    public Transform GetTargetPos()
    {
        return kickTarget;
    }
}
