using UnityEngine;

public class duckAI : MonoBehaviour
{
    controlScript cS;

    [SerializeField]
    float speed;

	// Use this for initialization
	void Start ()
    {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // A duck is destroyed once it passes 15 units beyond the last berth, at 11 units per
        // berth, so with 4 berths that is x = 59.
        if (transform.position.x < ((cS.list_berths.Count) * 11 + 15))
        {
            transform.Translate(new Vector3(0.5f, 0, 0) * Time.deltaTime * speed);
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
