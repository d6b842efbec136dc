/*
 * Creates the clear or rainy sky prefab as a child, chosen by weather, at a position that differs
 * for the shop scene. It keeps, per cloud type, the last cloud in the chain; sky_cloud reads this
 * when wrapping and replaces it afterwards.
 */
using UnityEngine;

public class sky_control : MonoBehaviour {

    public GameObject clear_sky, rainy_sky;
    public int weather;

    Vector3 sky_pos;
    public float end_pos, speed1, speed2;

    Transform lastCloudTS, lastSmallCloudTS;
    public bool shop;

	// Use this for initialization
	void Start () {
        if (!shop)
        {
            sky_pos = new Vector3(-21.17f, 2.76f, 25);
        }
        else 
        {
            sky_pos = new Vector3(-21.17f, 1.3f, 15);
        }
        GameObject sky;
        // A weather value other than 0 or 1 creates no sky.
        if (weather == 0)
        {
            sky = (GameObject)Instantiate(clear_sky, sky_pos, Quaternion.identity);
            sky.transform.parent = gameObject.transform;
        }
        else if(weather == 1)
        {
            sky = (GameObject)Instantiate(rainy_sky, sky_pos, Quaternion.identity);
            sky.transform.parent = gameObject.transform;
        }

        // The first last clouds come from tags. FindGameObjectWithTag returns null for a tag with
        // no object, and .transform then throws.
        lastCloudTS = GameObject.FindGameObjectWithTag("last_big_cloud").transform;
        lastSmallCloudTS = GameObject.FindGameObjectWithTag("last_sm_cloud").transform;
    }

    /// <summary>
    /// Type 1 is the big-cloud chain and type 2 the small one. Any other type logs a warning and
    /// returns -1.
    /// </summary>
    public float GetLastCoordinates(int type)
    {
        if(type == 1)
        {
            return lastCloudTS.localPosition.x;
        }
        else if(type == 2)
        {
            return lastSmallCloudTS.localPosition.x;
        }
        else
        {
            Debug.LogWarning("Unknown cloud!!!");
            return -1.0f;
        }
    }

    /// <summary>
    /// Called by a cloud right after it wraps, so the next wrapping cloud of that type lines up
    /// behind it.
    /// </summary>
    public void SetLastCloud(Transform ts, int type)
    {
        if(type == 1)
        {
            lastCloudTS = ts;
        }
        else if(type == 2)
        {
            lastSmallCloudTS = ts;
        }
        else
        {
            Debug.LogError("Cant set unknown type");
        }
    }
	
	// Update is called once per frame
	void Update () {

	}
}
