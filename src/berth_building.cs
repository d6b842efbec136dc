/*
 * Runs a construction site. Start gives a child timer_buildTS the building time from control_time,
 * and resuming the app refreshes it from timer 200 if that timer exists. FinishBuilding detaches
 * children named "char_men_basic(Clone)", calls GoBack on their ppl_ai, then removes the site and
 * registers and spawns a new berth.
 */
using UnityEngine;

public class berth_building : MonoBehaviour {
    public GameObject buildingTimer;
    timer_buildTS tB;
    control_time cT;

    void Start()
    {
        Debug.Log("Everything is ok");
        cT = GameObject.Find("_Control").GetComponent<control_time>();
        tB = GetComponentInChildren<timer_buildTS>();
        tB.SetTimer(cT.GetBuildingSeconds());
    }

	public void FinishBuilding()
    {
        Transform[] tr = this.gameObject.GetComponentsInChildren<Transform>();
        foreach(Transform t in tr)
        {
            if (t.gameObject.name == "char_men_basic(Clone)")
            {
                // Unparenting first keeps these characters alive, since destroying the site also
                // destroys its children.
                t.gameObject.transform.parent = null;
                ppl_ai setTOBack = t.gameObject.GetComponent<ppl_ai>();
                setTOBack.GoBack();
            }
        }
        // Destroy takes effect at the end of the frame, so the steps below still run.
        Destroy(this.gameObject);
        // The site becomes a closed berth of the type BuildBerth chose, waiting to be opened.
        controlScript cS = GameObject.Find("_Control").GetComponent<controlScript>();
        global_berthClass newBerth = new global_berthClass(cS.list_allberths.Find(b => b.id == cS.buildingBerthType));
        newBerth.isClosed = true;
        cS.list_berths.Add(newBerth);
        // Placed 11.36 units per earlier berth from defaultPos; e.g. as the third berth it goes at
        // defaultPos + 22.72.
        GameObject view = Instantiate(cS.woodenBerth, new Vector3(cS.defaultPos + 11.36f * (cS.list_berths.Count - 1), -3.56f, 0f), Quaternion.identity);
        // berthID is the new berth's index in list_berths.
        view.GetComponent<berth_control>().berthID = cS.list_berths.Count - 1;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            if (cT.isTimerExist(200))
            {
                tB.ChangeDefaultSec(cT.GetTimerValue(200));
            }
        }
    }
}
