/*
 * Drives a vehicle's visuals: it moves the vehicle along its local x axis, spins one of two wheel
 * sets, tilts the front view and sets tk2d sorting orders by child name. FlipVehicle swaps to the
 * back view and switches RotateWheels over to the rev wheels. A berth label is cloned from a
 * prefab, parented to the vehicle, relabelled and later destroyed.
 */
using UnityEngine;

public class vehicleViewControl : MonoBehaviour
{
    [SerializeField] GameObject guiTargetBerth;

    /// <summary>
    /// Holds the latest label clone; UpdateCurrentBerth and HideCurrentBerth act on it, so
    /// ShowCurrentBerth must run before either of them.
    /// </summary>
    GameObject guiTargetBerthRender;

    [SerializeField]
    private Transform FrontView;
    [SerializeField]
    private Transform BackView;
    [SerializeField]
    private Transform wheel1;
    [SerializeField]
    private Transform wheel2;
    [SerializeField]
    private Transform wheel3;

    /// <summary>
    /// Back-view wheels, spun in place of wheel1 to wheel3 once reversed is set.
    /// </summary>
    [SerializeField]
    private Transform wheel1rev;
    [SerializeField]
    private Transform wheel2rev;
    [SerializeField]
    private Transform wheel3rev;

    [SerializeField] Transform reward;

    [SerializeField] bool tripleWheels = false;

    bool reversed;



    public void MoveVehicle(float currentSpeed)
    {
        // Translate works in local space, so the distance moved each frame is deltaTime times
        // speed; for example, speed 5 at 0.02 s moves 0.1 units.
        gameObject.transform.Translate(Time.deltaTime * currentSpeed * 1, 0,0);
    }
    public void RotateWheels(float speed)
    {
        // Each call turns the wheels by a fixed number of degrees that is not scaled by deltaTime,
        // so spin speed follows the frame rate.
        if(!reversed)
        {
            wheel1.Rotate(0, 0, -speed);
            wheel2.Rotate(0, 0, -speed);
            if (tripleWheels) wheel3.Rotate(0, 0, -speed);
        }
        else
        {
            wheel1rev.Rotate(0, 0, -speed);
            wheel2rev.Rotate(0, 0, -speed);
            if (tripleWheels) wheel3rev.Rotate(0, 0, -speed);
        }
    }
    public void RotateBody(float speed)
    {
        // Sets an absolute angle instead of adding to the current one; for example, speed 2 at
        // deltaTime 0.02 gives 125*2*0.02 = 5 degrees about z.
        FrontView.transform.rotation = Quaternion.Euler(0, 0, 125 * speed * Time.deltaTime);
    }

    bool ShowVehicle()
    {

        return true;
    }

    public void SetSortingOrder()
    {
        Debug.Log("Starting SO in " + gameObject.name);

        // The result includes the root and only active descendants, so sprites under a deactivated
        // view are skipped.
        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform tr in trans)
        {

            #region 001

            // Names must match exactly, and each matched object needs a tk2dSprite or the
            // assignment throws. Body at 500 draws over win at 495, then driver, wheels and human
            // at 490, then shadow and body2 at 480.
            if(tr.name == "body")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 500;
            }
            else if (tr.name == "driver")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 490;
            }
            else if (tr.name == "wheel")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 490;
            }
            else if (tr.name == "wheel2")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 490;
            }
            else if (tr.name == "wheel3")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 490;
            }
            else if (tr.name == "win")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 495;
            }
            else if (tr.name == "shadow")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 480;
            }
            else if (tr.name == "body2")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 480;
            }
            else if (tr.name == "human")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 490;
            }
            #endregion


        }
    }
    public void SetSortingOrderBack()
    {
        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform tr in trans)
        {

            #region 001

            // Back orders from 435 to 450 stay below every front order. Shadow and the wheel names
            // also appear in SetSortingOrder, so whichever method runs last sets their order.
            if (tr.name == "bodyBack")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 450;
            }
            else if (tr.name == "driverBack")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 445;
            }
            else if (tr.name == "winBack")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 440;
            }
            else if (tr.name == "body2back")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 435;
            }
            else if (tr.name == "shadow")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 435;
            }
            else if (tr.name == "wheel")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 445;
            }
            else if (tr.name == "wheel2")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 445;
            }
            else if (tr.name == "wheel3")
            {
                tk2dSprite spr = tr.GetComponent<tk2dSprite>();
                spr.SortingOrder = 445;
            }
            #endregion


        }
    }

    public void ShowCurrentBerth(int peopleCount)
    {
        // Each call makes a new clone and replaces the tracked reference, so HideCurrentBerth
        // destroys only the newest clone.
        guiTargetBerthRender = Instantiate(guiTargetBerth, transform.position, Quaternion.identity);
        guiTargetBerthRender.transform.parent = this.transform;
        Transform[] trans = guiTargetBerthRender.GetComponentsInChildren<Transform>();

        foreach (Transform tr in trans)
        {

            // Every descendant named ppl_count gets the count, and a match without a tk2dTextMesh
            // throws.
            if (tr.gameObject.name == "ppl_count")
            {
                tk2dTextMesh mesh = tr.GetComponent<tk2dTextMesh>();

                mesh.text = peopleCount.ToString();
            }
        }
    }
    public void HideCurrentBerth()
    {
        // Destroy takes effect at the end of the frame and leaves the field pointing at the
        // destroyed object.
        Destroy(guiTargetBerthRender);
    }

    public void UpdateCurrentBerth(int curBerth)
    {
        // Berth indices are 0-based and shown 1-based, so 0 shows as 1, and -1 shows a dash. The
        // text goes to the first tk2dTextMesh in hierarchy order, which is not necessarily the
        // ppl_count mesh.
        if (curBerth == -1)
            guiTargetBerthRender.GetComponentInChildren<tk2dTextMesh>().text = "-";
        else guiTargetBerthRender.GetComponentInChildren<tk2dTextMesh>().text = (curBerth + 1).ToString();
    }

    public void FlipVehicle()
    {
        FrontView.gameObject.SetActive(false);
        BackView.gameObject.SetActive(true);

        // From now on RotateWheels drives the rev wheels; nothing in this class clears the flag.
        reversed = true;
    }

    public void ShowReward()
    {
        reward.gameObject.SetActive(true);
    }

}
