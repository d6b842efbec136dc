using UnityEngine;

/// <summary>
/// Parts of a berth-shop row: the free place button and the "you have N" label.
/// </summary>
public class berth_plashka_control : MonoBehaviour {
	public GameObject free;
	public GameObject nowHas;
}
