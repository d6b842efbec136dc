/*
 * Pushes this object's Rigidbody left or right while the primary mouse button is held, depending
 * on which half of the screen the pointer is on, within an x range set by the berth count in the
 * controlScript on "_Control". It also counts active touches and prints that count.
 */
using UnityEngine;

public class TouchCameraMover : MonoBehaviour
{
    int ScrollTouchID = -1;
    Vector2 ScrollTouchOrigin;
    int ScrollTouch;
    private controlScript cS;

    // Use this for initialization
    void Start()
    {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();
    }

    // Update is called once per frame
    void Update()
    {
        int nbTouches = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                nbTouches++;
            }
        }
        if (nbTouches > 0)
        {
            print("User has " + nbTouches + " finger(s) touching the screen");
        }

        if (Input.GetMouseButton(0))
        {
            Vector3 position = Camera.main.transform.position;
            // Right limit is 11 units per berth plus one, minus 2.5; e.g. with 3 berths the push
            // right applies only while x < 41.5.
            if (Input.mousePosition.x > Screen.width / 2 && Camera.main.transform.position.x < 11 * (cS.list_berths.Count +1) - 2.5f)
            {
                GetComponent<Rigidbody>().AddForce(Vector3.right * 50);
            }
            else
            {
                if(Camera.main.transform.position.x > 1f)
                GetComponent<Rigidbody>().AddForce(Vector3.left * 50);
            }
            // Below x = -0.5 the velocity is zeroed, but only while the button is held.
            if (Camera.main.transform.position.x < -0.5f)
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
        }
        // Checked every frame regardless of input: a weaker push of 10 drags the camera back while
        // it sits beyond the same right limit.
        if (Camera.main.transform.position.x > 11 * (cS.list_berths.Count + 1) - 2.5f)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.left * 10);
        }
    }
}
