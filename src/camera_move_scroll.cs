/*
 * Links a scrollable content transform to a separate camera target through the linear map camera x
 * = -content x * 8.2 - 5.7, with GetContentByCamera as its inverse. Whenever the content moves and
 * no snap is running, Update copies the move onto the camera. Outside bus mode, berth focus and
 * the opening animation, it then starts autofix. Autofix glides the camera to the next or previous
 * berth, 11.4 units apart, then resyncs the content and reports targetID to
 * controlScript.currentBerth. In bus mode the content is either pinned at busCameraPos or slid by
 * busAccelerate, which also sets busControl's wheel speed.
 */
using UnityEngine;


public class camera_move_scroll : MonoBehaviour
{
    public GameObject target;
    public GameObject parent;
    public GameObject gui;
    public GameObject guiBus;
    private GameObject guiBusRender;

    public GameObject guiBusChange;

    public bool stopScrollNow = false;

    private bool tmp_debug = false;

    tk2dUIScrollableArea sa;

    Vector3 reCreate;
    /// <summary>
    /// Content x as seen on the last handled frame. Any difference counts as a move that must be
    /// copied onto the camera.
    /// </summary>
    [SerializeField]
    private float oldPositionX;
    bool autofix;
    bool nextBerth;
    bool previousBerth;
    /// <summary>
    /// Index of the berth the camera rests on. At rest, camera x / 11.4 - targetID is about 0.49.
    /// </summary>
    int targetID;
    private float lastPosition;
    const float berthLength = 11.4f;
    const double difCamCont = -1.390243855918326;
    public bool startAnimation;

    [SerializeField]
    private bool busActive;
    [SerializeField]
    public float busAccelerate;
    private bool busMove;
    private float busCameraPos;

    private bool tmp_block;
    bool berthFocus;
    // Use this for initialization
    void Start ()
    {
        transform.localPosition = new Vector3(-0.69f, transform.localPosition.y, transform.localPosition.z);
        reCreate = new Vector3(0.18f, target.transform.position.y, target.transform.position.z);
        oldPositionX = 0;
        targetID = 0;
        lastPosition = transform.localPosition.x;
        sa = parent.GetComponent<tk2dUIScrollableArea>();
        // Without the opening animation the content starts already shifted, at -0.69 - 1.4 =
        // -2.09.
        if (!startAnimation)
        {
            transform.localPosition -= new Vector3(1.4f, 0, 0);
        }
    }
	
	void Update ()
    {
        // Keys: Space resyncs the content from the camera, End shifts the content left, W clears
        // the scroll area's stop flag, and E logs positions.
        if (Input.GetKeyDown(KeyCode.Space))
        {
                tmp_block = false;
                transform.localPosition = new Vector3(GetContentByCamera(), transform.localPosition.y, transform.localPosition.z);
                oldPositionX = transform.localPosition.x;
        }
        if (Input.GetKeyDown(KeyCode.End))
        {
            transform.localPosition -= new Vector3(1.49f, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            sa.stopAnithing = false;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            Debug.Log(transform.localPosition);
            Debug.Log(oldPositionX);
        }
        if (startAnimation)
        {
            // Each frame shifts the content 1.4 left while x is above -1.4. From -0.69 one step
            // reaches -2.09, and the next frame ends the animation.
            if (transform.localPosition.x > -1.4f)
            {
                transform.localPosition -= new Vector3(1.4f, 0, 0);
            }
            else
            {
                startAnimation = false;
            }
        }

        if (transform.localPosition.x != oldPositionX)
        {
            if (!autofix)
            {
                // Example: content -2.09 gives camera 17.138 - 5.7 = 11.438, about one berth
                // length to the right.
                reCreate.x = -transform.localPosition.x * 8.2f - 5.7f;
                if (tmp_debug) Debug.Log("Old position " + oldPositionX);
                if (tmp_debug) Debug.Log("Converting " + transform.localPosition.x);
                if (tmp_debug) Debug.Log("Converting camera " + target.transform.position.x);
                if (!tmp_block)
                {
                    if (tmp_debug) Debug.Log("!tmpBlock");
                    target.transform.position = reCreate;
                }
                oldPositionX = transform.localPosition.x;
                // Moves caused by the opening animation, bus mode or a focus call do not start a
                // snap. berthFocus is cleared right after, so only that one jump is exempt.
                if (!startAnimation && !busActive && !berthFocus)
                    autofix = true;
                if (berthFocus)
                {
                    berthFocus = false;
                }
                if (busActive)
                {
                    if (busMove)
                    {
                        // The exact comparison holds because the bus block below writes
                        // busCameraPos itself at the end of the previous frame.
                        if (transform.localPosition.x == busCameraPos)
                        {
                            guiBusRender = Instantiate(guiBus, new Vector3(1, 2.1f, -8), Quaternion.identity);
                            guiBusRender.transform.parent = GameObject.Find("_GUIObject").transform;
                            foreach (Transform child in guiBusRender.GetComponentsInChildren<Transform>())
                            {

                            }
                            // Bus mode is reached. The bus GUI appears, the spawner moves the bus,
                            // and busMove is cleared so busAccelerate can drive the content.
                            ppl_spawner tmpPS = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();
                            tmpPS.SetBusToCamera();
                            busMove = false;
                            tmpPS.BusMoving();
                            Debug.Log("Bus Mode enabled");
                        }
                    }
                }
            }
        }
        if (autofix)
        {
            // f = camera x / 11.4 - targetID measures how far the camera is past its berth. Above
            // 0.9 it snaps forward, and below 0.2 it snaps back when targetID > 0. The 0.02 test
            // can then only hold for targetID 0, which lets targetID drop to -1. Any value in
            // between ends autofix without moving. Example: targetID 0 and camera 11.0 give f
            // 0.965, a forward snap.
            if (!nextBerth && !previousBerth)
            {
                if (target.transform.position.x / berthLength - targetID > 0.9f)
                {
                    nextBerth = true;
                    if (tmp_debug) Debug.Log("next berth " + (target.transform.position.x / berthLength - targetID));
                    if (tmp_debug) Debug.Log("next berth target" + target.transform.position.x);
                }
                else if (target.transform.position.x / berthLength - targetID < 0.2f && targetID > 0)
                {
                    previousBerth = true;
                    if (tmp_debug) Debug.Log("previous berth" + (target.transform.position.x / berthLength - targetID));
                }
                else if (target.transform.position.x / berthLength - targetID < 0.02f && targetID > -1)
                {
                    previousBerth = true;
                    if (tmp_debug) Debug.Log("previous berth minus" + (target.transform.position.x / berthLength - targetID));
                }
                else
                {
                    autofix = false;
                }
            }
            if (nextBerth)
            {
                // The camera glides at 15 units per second until f reaches 1.49. It is then set to
                // exactly 11.4 * (1.49 + targetID) before targetID grows, which leaves f at 0.49
                // for the new berth.
                if (target.transform.position.x / berthLength - targetID < 1.49f)
                {
                    if (tmp_debug) Debug.Log("AB " + (target.transform.position.x / berthLength - targetID));
                    target.transform.position += Vector3.right * 15f * Time.deltaTime;
                    if (tmp_debug) Debug.Log("NB Autofix in progress " + (target.transform.position.x / berthLength));
                }
                else
                {
                    target.transform.position = new Vector3(berthLength * (1.49f + targetID), target.transform.position.y, target.transform.position.z);
                    nextBerth = false;
                    autofix = false;
                    if (tmp_debug) Debug.Log("Ending current autoscroll session");
                    targetID++;
                    sa.StopScroll();
                    // Syncing the content and oldPositionX to the snapped camera keeps the next
                    // Update from seeing a move and starting another snap.
                    transform.localPosition = new Vector3(GetContentByCamera(), transform.localPosition.y, transform.localPosition.z);
                    oldPositionX = transform.localPosition.x;
                    controlScript lr = GameObject.Find("_Control").GetComponent<controlScript>();
                    lr.currentBerth = targetID;
                    if (lr.harborMenu)
                    {
                        gui.SendMessage("SetPlashkaValues");
                    }
                }
            }
            else if (previousBerth)
            {
                if (tmp_debug) Debug.LogWarning("ONE SCROLL");
                // The backward glide stops once f drops to -0.5, with no clamping, so after
                // targetID-- f is about 0.5. Example: targetID 1 and camera 13.0 give f 0.14, and
                // the camera slides left until it reaches 5.7.
                if (target.transform.position.x / berthLength - targetID > -0.5f)
                {
                    if (tmp_debug) Debug.LogWarning("MOVE LEFT SCROLL");
                    target.transform.position += Vector3.left * 15f * Time.deltaTime;
                }
                else
                {
                    float contentCalculate = - transform.localPosition.x * 8.2f - 5.7f;
                    if (tmp_debug) Debug.LogWarning("camera is" + target.transform.position.x);
                    if (tmp_debug) Debug.LogWarning("content is" + transform.position.x);
                    if (tmp_debug) Debug.LogWarning("oldpos is" + oldPositionX);
                    if (tmp_debug) Debug.LogWarning("recalculating camera" + contentCalculate);
                    previousBerth = false;
                    autofix = false;
                    targetID--;
                    sa.StopScroll();
                    Debug.LogWarning("content before " + transform.localPosition);
                    transform.localPosition = new Vector3(GetContentByCamera(), transform.localPosition.y, transform.localPosition.z);
                    oldPositionX = transform.localPosition.x;
                    Debug.LogWarning("content is now " + transform.localPosition);
                    controlScript lr = GameObject.Find("_Control").GetComponent<controlScript>();
                    lr.currentBerth = targetID;
                    if (lr.harborMenu)
                    {
                        gui.SendMessage("SetPlashkaValues");
                    }
                }
            }
        }
        if (busActive)
        {
            // busMove pins the content and zeroes the speed until the position block above detects
            // the arrival.
            if (busMove)
            {
                busAccelerate = 0;
                transform.localPosition = new Vector3(busCameraPos, transform.localPosition.y, transform.localPosition.z);
            }
            // Otherwise busAccelerate decays toward 0 by 0.15 per second from either side, and
            // content x changes by -0.6 * busAccelerate per second. A speed of 0.5 moves the
            // content 0.3 left and the camera 2.46 right per second.
            if (busAccelerate > 0 && !busMove)
            {
                busAccelerate -= 0.15f * Time.deltaTime;
                if (busAccelerate < 0)
                {
                    busAccelerate = 0;
                }
                float busMovement = 0.1f;
                transform.localPosition = new Vector3(transform.localPosition.x - busMovement * (busAccelerate * 6) * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
            }
            else if (busAccelerate < 0 && !busMove)
            {
                busAccelerate += 0.15f * Time.deltaTime;
                if (busAccelerate > 0)
                {
                    busAccelerate = 0;
                }
                float busMovement = 0.1f;
                transform.localPosition = new Vector3(transform.localPosition.x - busMovement * (busAccelerate * 6) * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
            }
        }
    }
    /// <summary>
    /// With moveToBus true, the content stays pinned at busCameraPos until Update sees it there.
    /// With false, MoveCamera drives it.
    /// </summary>
    public void BusActive(bool moveToBus = false)
    {
        busActive = true;
        busMove = moveToBus;
        if (moveToBus) oldPositionX = float.NaN; // the move to busCameraPos is seen even where the content already sits
    }
    public void BusDeactivate()
    {
        // Brings guiBusChange back and destroys the bus GUI created in Update.
        guiBusChange.SetActive(true);
        busActive = false;
        busMove = false;
        Destroy(guiBusRender);
    }
    public void FocusOnBerth(int berthID)
    {
        berthFocus = true;
        Debug.LogWarning("before " + transform.position.x);
        Debug.LogWarning("before " + transform.localPosition.x);
        // Content x = -1.385 * (berthID + 1). For berthID 2 that is -4.155, which gives camera
        // 28.371 and f = 2.489 - 2 = 0.489, the resting offset that autofix leaves.
        transform.localPosition = new Vector3(-1.385f - 1.385f * berthID, transform.localPosition.y, transform.localPosition.z);
        targetID = berthID;
        GameObject.Find("_Control").GetComponent<controlScript>().currentBerth = targetID;
        Debug.LogWarning("Finaly is " + berthID);
        Debug.LogWarning("Finaly iss " + target.transform.position.x);
        Debug.LogWarning("iss " + transform.localPosition.x);
    }
    public void FocusOnTransport()
    {
        berthFocus = true;
        // Same content position as berth 0, but targetID and currentBerth keep their values.
        transform.localPosition = new Vector3(-1.385f, transform.localPosition.y, transform.localPosition.z);
    }
    public void MoveCamera(float speed)
    {
        busAccelerate = speed;
    }
    public void BusStop()
    {
        // Each call lowers the speed by 0.45 * deltaTime until it reaches -0.9. A negative speed
        // slides the content right and the camera left.
        if (busAccelerate > -0.9f)
        {
            busAccelerate -= 0.45f * Time.deltaTime;
        }
    }
    private float GetContentByCamera()
    {
        // Inverse of the map in Update: camera 11.438 gives content -2.09.
        float x = (- target.transform.position.x - 5.7f) / 8.2f;
        return x;
    }
    public Transform GetCameraObj()
    {
        return this.gameObject.transform;
    }
}
