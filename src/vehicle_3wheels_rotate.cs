/*
 * Component holding three wheel Transforms assigned in the Inspector; it declares no methods.
 */
using UnityEngine;

public class vehicle_3wheels_rotate : MonoBehaviour
{
    [SerializeField] Transform wheel1;
    [SerializeField] Transform wheel2;
    [SerializeField] Transform wheel3;
}
