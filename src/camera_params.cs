/*
 * Each frame, converts the camera's x to a berth index using 11.36-unit berths offset by 1.5. The
 * int cast truncates toward zero, so every x from -9.86 to 12.86 counts as berth 0.
 */
using UnityEngine;

public class camera_params : MonoBehaviour
{
    [SerializeField]private int currentBerth = -1;
    float berthLength = 11.36f;

	// Update is called once per frame
	void Update ()
    {
        currentBerth = (int)((transform.position.x-1.5f) / berthLength);
	}

    public int GetCurBerth()
    {
        return currentBerth;
    }
}
