/*
 * Exposes two inspector-set transforms; a passive lose waypoint sends the ball to GetLosePos.
 */
using UnityEngine;

public class WaypointLose : MonoBehaviour
{
    [SerializeField]
    private Transform loseTarget, selfTarget;

    public Transform GetLosePos()
    {
        return loseTarget;
    }

    public Transform GetFailPos()
    {
        return selfTarget;
    }
}
