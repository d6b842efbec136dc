/*
 * Scrolls one cloud along its own x axis every frame at a speed that its parent sky_control sets
 * by cloud type. Once its local x passes end_position, it jumps to just behind the last cloud of
 * its type and becomes that type's new last cloud, so clouds cycle as a chain.
 */
using UnityEngine;

public class sky_cloud : MonoBehaviour {

    public float default_pos;

    [SerializeField]
    float end_position, startPos;
    public float speed;
    public int length;
    public int type;

    sky_control sC;

	// Use this for initialization
	void Start () {
        sC = GetComponentInParent<sky_control>();

        end_position = sC.end_pos;
        
        if(type == 1)
        {
            speed = sC.speed1;
        }
        else if (type == 2)
        {
            speed = sC.speed2;
        }
        else
        {
            Debug.LogError("Unknown cloud type");
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Per second the step is end_position times speed, so the end position also scales the
        // speed: end 10 with speed 0.2 moves 2 units per second.
        transform.Translate(end_position * speed * Time.deltaTime, 0, 0);
        if(transform.localPosition.x > end_position)
        {
                // length * 0.01 is the gap behind the last cloud. For example, length 300 places
                // this cloud 3 units below that cloud's x.
                transform.localPosition = new Vector3(sC.GetLastCoordinates(type) - length * 0.01f, transform.localPosition.y, transform.localPosition.z);
                sC.SetLastCloud(gameObject.transform, type);
        }
	}
}
