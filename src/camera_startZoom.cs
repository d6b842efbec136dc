using UnityEngine;

/// <summary>
/// Eases the camera zoom down to 1 at start, then disables itself.
/// </summary>
public class camera_startZoom : MonoBehaviour {
    private tk2dCamera tmpCamera;
    public int speed;
	// Use this for initialization
	void Start () {
        tmpCamera = GetComponent<tk2dCamera>();

    }
	
	// Update is called once per frame
	void Update () {
	    if(tmpCamera.ZoomFactor > 1)
        {
            // Zoom falls by 1/speed per second; speed must be nonzero, and as an int a speed of 0
            // divides to infinity.
            tmpCamera.ZoomFactor -= Time.deltaTime / speed;
        }
        else
        {
            tmpCamera.ZoomFactor = 1;
            enabled = false;
        }
	}
}
