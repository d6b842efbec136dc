/*
 * Builds three background layers as tiles under their containers and slides each container along x
 * with this object's position times its own factor, so the layers scroll at different rates. Start
 * sizes the tiling from the controlScript berth list. SetBerthLength adds tiles to the first two
 * layers as the berth count grows.
 */
using UnityEngine;

public class background_control : MonoBehaviour {
    public GameObject layer0;
    public GameObject layer1;
    public GameObject layer2;
    public GameObject container0;
    public GameObject container1;
    public GameObject container2;
    private bool wasMoved;
    private int numOfBerths = 2;
    private float coef0 = 0.95f;
    private float coef1 = 0.9f;
    private float coef2 = 0.85f;
    private int step_berth = 6;

	// Use this for initialization
	void Start () {
        controlScript controller = GameObject.Find("_Control").GetComponent<controlScript>();
        // numOfBerths holds the berth count plus one.
        numOfBerths = 1 + controller.list_berths.Count;
        // Integer division gives 1 + numOfBerths / 6 tiles; e.g. 13 berths make numOfBerths 14 and
        // 3 tiles at x = 0, 20.48 and 40.96.
        for (int i = 0; i < ((1) + (numOfBerths / step_berth)); i++)
        {
            GameObject newLayer0 = (GameObject)GameObject.Instantiate(layer0, new Vector3(20.48f * i, 0f, 0f), Quaternion.identity);
            newLayer0.transform.parent = container0.transform;
            GameObject newLayer1 = (GameObject)GameObject.Instantiate(layer1, new Vector3(20.48f * i, 0f, 0f), Quaternion.identity);
            newLayer1.transform.parent = container1.transform;
            // Layer 2 tiles are shifted -4 in x, raised 0.7 and set 15.5 deeper in z.
            GameObject newLayer2 = (GameObject)GameObject.Instantiate(layer2, new Vector3(-4f + 20.48f * i, 0.7f, 15.5f), Quaternion.identity);
            newLayer2.transform.parent = container2.transform;
        }
    }

    // Update is called once per frame
    void Update () {
        if (numOfBerths != 0)
        {
            // With this object at x = 20, container0 sits at 19, container1 at 18 and container2
            // at 17.
            container0.transform.position = new Vector3(coef0 * gameObject.transform.position.x, container0.transform.position.y, container0.transform.position.z);
            container1.transform.position = new Vector3(coef1 * gameObject.transform.position.x, container1.transform.position.y, container1.transform.position.z);
            container2.transform.position = new Vector3(coef2 * gameObject.transform.position.x, container2.transform.position.y, container2.transform.position.z);
        }
    }

    public void SetBerthLength(int berthsCount)
    {
        numOfBerths = 1 + berthsCount;
        // A tile is added to layers 0 and 1 only when berthsCount is a nonzero multiple of 6; e.g.
        // 12 adds tile index 2. Layer 2 gets none here.
        if (berthsCount >= step_berth)
        {
            if (berthsCount % step_berth == 0)
            {
                int i = berthsCount / step_berth;
                // Adding the container's current x puts the new tile 20.38·i from the container,
                // since assigning a parent keeps world position.
                GameObject newLayer0 = (GameObject)GameObject.Instantiate(layer0, new Vector3(20.38f * i + container0.transform.position.x, 0f, 0f), Quaternion.identity);
                newLayer0.transform.parent = container0.transform;
                GameObject newLayer1 = (GameObject)GameObject.Instantiate(layer1, new Vector3(20.38f * i + container1.transform.position.x, 0f, 0f), Quaternion.identity);
                newLayer1.transform.parent = container1.transform;
            }
        }
    }
}
