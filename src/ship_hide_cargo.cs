/*
 * Starts a fade-out on every transform under this object, itself included, except ones named
 * cargo_container or man. It then deactivates the whole object once all of those sprites reach
 * zero alpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class ship_hide_cargo : MonoBehaviour {
	private int totalCargo;
	public float speed = 0.5f;
	private List<GameObject> allCargo = new List<GameObject>();

	private void Start () {
		Transform[] allcomponents = this.gameObject.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in allcomponents) {
			if (child.name != "cargo_container" && child.name != "man") {
				allCargo.Add(child.gameObject);
				child.GetComponent<service_goToAlpha>().enabled = true;
				totalCargo++;
			}
		}
	}
	
	private void Update () {
		int hiddenCount = 0;
		foreach (GameObject obj in allCargo) {
			if (obj.GetComponent<tk2dSprite>().color.a == 0) {
				hiddenCount++;
			}
		}
		if (hiddenCount == totalCargo) {
			this.gameObject.SetActive(false);
		}
	}
}
