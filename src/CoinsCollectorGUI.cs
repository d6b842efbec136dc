/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class CoinsCollectorGUI : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
