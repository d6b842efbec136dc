/*
 * Component with no fields or methods beyond what MonoBehaviour gives.
 */
using UnityEngine;

public class WaypointZombie : MonoBehaviour {
}
