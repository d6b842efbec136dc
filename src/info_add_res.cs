/*
 * Pulses its object's scale whenever a resource value read from controlScript changes. The flags
 * are checked in the order gold, bux, oil, rep, and only the first true one counts. Start takes a
 * snapshot of the value, Update compares against it, and PlayAnim grows then shrinks the object
 * before taking a new snapshot.
 */
using UnityEngine;

public class info_add_res : MonoBehaviour
{
    public bool gold, bux, oil, rep;
    private bool startAnim;
    controlScript cS;
    private int tmp_res = -1;

    private bool zoomBack;
    private float zoomTimer;

    void Start()
    {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();

        if (gold)
        {
            tmp_res = cS.CheckCoins();
        }
        else if (bux)
        {
            tmp_res = cS.res_bux;
        }
        else if (oil)
        {
            tmp_res = cS.res_oil;
        }
        else if (rep)
        {
            tmp_res = cS.CheckRep();
        }
    }

    void Update()
    {
        if(gold && (cS.CheckCoins() != tmp_res))
        {
            startAnim = true;
        }
        else if(bux && cS.res_bux != tmp_res)
        {
            startAnim = true;
        }
        else if(oil && cS.res_oil != tmp_res)
        {
            startAnim = true;
        }
        else if(rep && cS.CheckRep() != tmp_res)
        {
            startAnim = true;
        }

        // startAnim stays true until PlayAnim completes, so one change plays a full pulse.
        if (startAnim)
        {
            PlayAnim();
        }
    }

    /// <summary>
    /// Scale steps by 0.03 per frame, not per second, for 0.2 seconds each way, so at 60 fps about
    /// 12 frames reach roughly +0.36; the reset to 1 removes drift from unequal frame counts.
    /// </summary>
    void PlayAnim()
    {
        if(zoomTimer < 0.2f && !zoomBack)
        {
            zoomTimer += Time.deltaTime;
            transform.localScale += new Vector3(0.03f, 0.03f, 0.0f);
        }
        else if(!zoomBack)
        {
            zoomTimer = 0.0f;
            zoomBack = true;
        }

        if (zoomTimer < 0.2f && zoomBack)
        {
            zoomTimer += Time.deltaTime;
            transform.localScale -= new Vector3(0.03f, 0.03f, 0.0f);
        }
        else if (zoomBack)
        {
            zoomTimer = 0.0f;
            zoomBack = false;
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            // The snapshot is refreshed only here, so several changes during one pulse merge into
            // it.
            if (gold)
            {
                tmp_res = cS.CheckCoins();
            }
            else if (bux)
            {
                tmp_res = cS.res_bux;
            }
            else if (oil)
            {
                tmp_res = cS.res_oil;
            }
            else if (rep)
            {
                tmp_res = cS.CheckRep();
            }

            startAnim = false;
        }
    }
}
