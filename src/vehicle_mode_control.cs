/*
 * Component type with no fields or methods of its own.
 */
using UnityEngine;

public class vehicle_mode_control : MonoBehaviour
{
}
