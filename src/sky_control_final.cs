/*
 * Moves every descendant named "cloud" of two layer objects right each frame, by speed1 for layer0
 * and speed2 for layer1, keeping y and z. Any cloud past endPos's x jumps to startPos's x. The
 * step is per frame with no Time.deltaTime, so speed depends on frame rate: at 60 fps, speed1 0.01
 * moves 0.6 units per second.
 */
using UnityEngine;

public class sky_control_final : MonoBehaviour 
{
    [SerializeField]
    GameObject layer0, layer1, startPos, endPos;
    public float speed1, speed2;
	
	// Update is called once per frame
	void Update () {
        foreach(Transform now_cloud in layer0.GetComponentsInChildren<Transform>())
        {
            if(now_cloud.name == "cloud")
            {
                now_cloud.transform.position = new Vector3(now_cloud.transform.position.x + speed1, now_cloud.transform.position.y, now_cloud.transform.position.z);
                if(now_cloud.transform.position.x > endPos.transform.position.x)
                {
                    // The wrap sets x exactly to startPos, so any overshoot past endPos is
                    // dropped.
                    now_cloud.transform.position = new Vector3(startPos.transform.position.x, now_cloud.transform.position.y, now_cloud.transform.position.z);
                }
            }
        }

        foreach(Transform now_cloud in layer1.GetComponentsInChildren<Transform>())
        {
            if (now_cloud.name == "cloud")
            {
                now_cloud.transform.position = new Vector3(now_cloud.transform.position.x + speed2, now_cloud.transform.position.y, now_cloud.transform.position.z);
                if (now_cloud.transform.position.x > endPos.transform.position.x)
                {
                    now_cloud.transform.position = new Vector3(startPos.transform.position.x, now_cloud.transform.position.y, now_cloud.transform.position.z);
                }
            }
        }
	}
}
