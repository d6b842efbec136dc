/*
 * Sways this object sideways on a sine of elapsed time and, once startFly is set, raises it one
 * unit per second. After climbing 7 units it stops, and it is destroyed while both flags are true.
 */
using UnityEngine;

public class baloon_fly : MonoBehaviour {
    float x;
    [SerializeField]
    float y;
    Vector3 defPos;
    public bool startFly;
    public bool notBallon;

	// Use this for initialization
	void Start () {
        defPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	    if (!notBallon)
        {
            x += Time.deltaTime * 4;
            if (startFly)
            {
                y += Time.deltaTime * 1;
            }
            // x grows 4 per second, so the sway period is about 1.57 s.
            this.transform.position = defPos + new Vector3(Mathf.Sin(x) * 0.1f, y, 0);
            if (y >= 7f)
            {
                notBallon = true;
            }
        }else if (notBallon && startFly)
        {
            Destroy(this.gameObject);
        }
	}
}
