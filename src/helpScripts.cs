/*
 * Exposes one public object field; its methods have empty bodies.
 */
using UnityEngine;

public class helpScripts : MonoBehaviour {

	public GameObject x;

	void Start () {
	}
	
	void Update () {
	
	}

	public void ShowBubble(){
	}
}
