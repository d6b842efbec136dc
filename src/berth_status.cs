/*
 * When ship_status is 0, Start spawns addNewShip 15 units left of this berth at z -9.3.
 */
using UnityEngine;

public class berth_status : MonoBehaviour {
    public int ship_status;
    public GameObject addNewShip;

	// Use this for initialization
	void Start () {
        if (ship_status == 0)
            Instantiate(addNewShip, new Vector3(transform.position.x - 15, transform.position.y, -9.3f), Quaternion.identity);
    }
}
