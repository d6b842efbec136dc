using UnityEngine;

/// <summary>
/// An empty MonoBehaviour; both Unity callbacks have no body.
/// </summary>
public class user_orders : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
