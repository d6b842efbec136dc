/*
 * Declares slots_control, a MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class slots_control : MonoBehaviour
{
}
