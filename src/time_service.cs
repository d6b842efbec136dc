using UnityEngine;

/// <summary>
/// An empty MonoBehaviour; both Unity callbacks have no body.
/// </summary>
public class time_service : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
