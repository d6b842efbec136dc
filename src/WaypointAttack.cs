/*
 * Exposes the inspector-set transform that attack waypoints send the ball to.
 */
using UnityEngine;

public class WaypointAttack : MonoBehaviour
{
    [SerializeField]
    private Transform attackTarget;

    public Transform GetTargetPos()
    {
        return attackTarget;
    }
}
