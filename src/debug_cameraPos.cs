using UnityEngine;

public class debug_cameraPos : MonoBehaviour {

	controlScript cS;

	TextMesh txtMeshMain;

	// Use this for initialization
	void Start () {
		cS = GameObject.Find ("_Control").GetComponent<controlScript> ();
		txtMeshMain = gameObject.GetComponent<TextMesh> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The readout shows the object's own x position, which this script treats as the camera
		// position.
		txtMeshMain.text = transform.position.x.ToString ();
		// The cast binds to the position before the division, so x = 34.7 gives 34 / 11 = 3; each
		// berth spans 11 units of x.
		cS.activeBerth = (int)transform.position.x / 11;
	}
}
