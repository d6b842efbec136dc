using UnityEngine;

/// <summary>
/// Has empty Start and Update methods, so it carries no behaviour.
/// </summary>
public class price_45 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
