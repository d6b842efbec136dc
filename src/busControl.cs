/*
 * Drives a bus that carries passengers to one berth and then drives back. Start looks up the
 * shared controlScript, ppl_spawner, camera_move_scroll and gui_manager objects and picks a random
 * target berth. While moving, Update spins the wheels at the camera script's busAccelerate and
 * turns the bus x into a berth index. At the target berth, RemovePeople hands the riders to the
 * pedestrian AI. ReturnToBase then swaps in the result sprites, ends bus mode in the camera and
 * spawner, and starts the reverse drive, which ends in ppl_spawner.RecreateBus.
 */
using UnityEngine;
using System;

using static character_generator;

public class busControl : MonoBehaviour
{
    [SerializeField]
    private GameObject testBack;
    [SerializeField]
    private GameObject testDriver;
    [SerializeField]
    private GameObject testWin;
    [SerializeField]
    private GameObject busReward;
    /// <summary>
    /// Start overwrites this with a random berth index, so SetTargetBerth only takes effect when it
    /// is called after Start.
    /// </summary>
    [SerializeField]
    private int targetBerth = -1;
    private bool startMov = true;
    public bool freePeople;
    private bool busDisappearance;
    private int currentBerth;
    private short peopleInBus;
    private tk2dTextMesh berthNum;
    private TextMesh tM;
    private controlScript cS;
    private ppl_spawner pS;
    private gui_manager gM;
    private Transform wheel1;
    private Transform wheel2;
    private Transform body;
    public bool moving;
    public bool returningBack;
    public GameObject cam;
    private camera_move_scroll cMs;
    public GameObject busDialog;
    private GameObject bD;
    public float test;
    /// <summary>
    /// Reverse speed. It starts at 0 and is lowered during the return drive to about -0.75.
    /// </summary>
    private float backSpeed;
    public int busType;
    public int maxSlots;
    public int currentSlots;
	void Start ()
    {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();
        pS = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();
        cMs = GameObject.Find("Content").GetComponent<camera_move_scroll>();
        if (cMs == null)
        {
            Debug.LogWarning("GameObject is null");
            Debug.Break();
        }
        berthNum = GetComponentInChildren<tk2dTextMesh>();
        tM = GetComponentInChildren<TextMesh>();
        // Random.Range with int bounds excludes the upper bound, so the result is always a valid
        // index into list_berths.
        targetBerth = UnityEngine.Random.Range(0, cS.list_berths.Count);
        peopleInBus = 4;
        currentBerth = -1;
        // Children are matched by exact GameObject name. The wheels and body must be found,
        // because Update rotates them without a null check.
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "wheel")
            {
                wheel1 = child;
                continue;
            }
            if (child.name == "wheel2")
            {
                wheel2 = child;
                continue;
            }
            if (child.name == "bus")
            {
                body = child;
                continue;
            }
        }
        if (busType == 1)
        {
            maxSlots = 4;
        }
        currentSlots = 0;
        gM = GameObject.Find("GUIControl").GetComponent<gui_manager>();
    }
    // Update is called once per frame
    void Update()
    {
        if (moving)
        {
            wheel1.Rotate(0f, 0f, -4 * cMs.busAccelerate * Time.deltaTime * 165);
            wheel2.Rotate(0f, 0f, -4 * cMs.busAccelerate * Time.deltaTime * 165);
            body.Rotate(0f, 0f, 4 * cMs.busAccelerate * Time.deltaTime * test);
            // Berths are 11 units wide starting at x 1.5. The cast happens before the division, so
            // x 24.5 gives (int)23 / 11 = 2, and anything at or left of x 1.5 counts as -1.
            if ((transform.position.x - 1.5f) / 11 > 0)
                currentBerth = (int)(transform.position.x - 1.5f) / 11;
            else currentBerth = -1;
            // ReturnToBase clears moving, so this hand-off runs once per trip.
            if (targetBerth == currentBerth)
            {
                RemovePeople();
                ReturnToBase();
            }
        }
        else if (returningBack)
        {
            wheel1.Rotate(0f, 0f, -4 * backSpeed * Time.deltaTime * 165);
            wheel2.Rotate(0f, 0f, -4 * backSpeed * Time.deltaTime * 165);
            // backSpeed falls by 0.15 per second and stops near -0.75 after about 5 seconds. That
            // gives a top speed of 0.5 * 0.75 * 6 = 2.25 local units per second toward smaller x.
            if (backSpeed > -0.75f)
                backSpeed -= 0.15f * Time.deltaTime;
            float backAccelerate = 0.5f;
            // Once local x is at or below 2.16 the bus stops moving, and RecreateBus is called on
            // each frame that reaches this branch.
            if (transform.localPosition.x > 2.16)
                transform.localPosition = new Vector3(transform.localPosition.x + backAccelerate * (backSpeed * 6) * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
            else
            {
                pS.RecreateBus();
            }
        }
    }
    private void SetHumanToBus(charVisual tmpChar)
    {
        Debug.Log("charvisual");
        Debug.Break();
        if (busType == 1) { }
    }
    /// <summary>
    /// Raises the GUI priority, which ReturnToBase lowers again, and shows the target berth
    /// numbered from 1.
    /// </summary>
    public void ShowBusDialog()
    {
        gM.IncreasePriority();
        bD = Instantiate(busDialog, new Vector3(-9, 0, 0), Quaternion.identity);
        bD.transform.parent = gameObject.transform;
        tk2dTextMesh tmpTM = bD.GetComponentInChildren<tk2dTextMesh>();
        tmpTM.text = (targetBerth + 1).ToString();
    }
    private void RemovePeople()
    {
        // GetComponentsInChildren returns an array snapshot, so reparenting riders inside the loop
        // does not disturb the iteration.
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.name == "busHuman")
            {
                // One random lane from 0 to 8 per rider sets both its sprite order and its line
                // position.
                int sortingOrder = UnityEngine.Random.Range(0, 9);
                foreach (Transform curChild in child.GetComponentsInChildren<Transform>())
                {
                    if (curChild.gameObject.name != "busHuman")
                    {
                        tk2dSprite tk2DS = curChild.GetComponent<tk2dSprite>();
                        tk2DS.SortingOrder = pS.SetSortingOrder(sortingOrder);
                   }
                }
                child.transform.parent = pS.gameObject.transform;
                child.gameObject.name = "char_man_basic";
                // The rider switches from ppl_ai_bus to ppl_ai and is sent toward the berth where
                // the bus stopped.
                ppl_ai_bus tmpAI = child.gameObject.GetComponent<ppl_ai_bus>();
                tmpAI.enabled = false;
                ppl_ai currentAI = child.gameObject.GetComponent<ppl_ai>();
                currentAI.enabled = true;
                currentAI.targetBerthID = targetBerth;
                currentAI.SetStatus(ppl_ai.ai_status.moving);
                child.transform.position = new Vector3(transform.position.x, pS.ChooseLine(sortingOrder), -5 + pS.ChooseLine(sortingOrder));
            }
        }
    }
    private void ReturnToBase()
    {
        // Destroys the dialog created by ShowBusDialog and gives back the GUI priority that it
        // raised.
        Destroy(bD);
        gM.DecreasePriority();
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.name == "bus")
            {
                child.gameObject.SetActive(false);
                testBack.SetActive(true);
                tk2dSprite tmpTSBack = testBack.GetComponent<tk2dSprite>();
                // Orders 4999, 5000 and 5001 stack testDriver under testBack under testWin.
                tmpTSBack.SortingOrder = 5000;

                busReward.SetActive(true);
                busRewardControl brC = busReward.GetComponent<busRewardControl>();
                brC.SetReward(targetBerth);

                testWin.SetActive(true);
                tk2dSprite tmpTSWin = testWin.GetComponent<tk2dSprite>();
                tmpTSWin.SortingOrder = 5001;
                continue;
            }
            if (child.gameObject.name == "driver")
            {
                child.gameObject.SetActive(false);
                testDriver.SetActive(true);
                tk2dSprite tmpTSDriver = testDriver.GetComponent<tk2dSprite>();
                tmpTSDriver.SortingOrder = 4999;
            }
            if (child.gameObject.name == "win")
            {
                child.gameObject.SetActive(false);
            }
            if (child.gameObject.name == "back")
            {
                child.gameObject.SetActive(false);
            }
        }
        // Switching from moving to returningBack sends Update into the reverse drive. The camera
        // and the spawner leave bus mode here as well.
        moving = false;
        returningBack = true;
        cMs.BusDeactivate();
        pS.BusDeactivate();
    }

    public void SetTargetBerth(int tB)
    {
        targetBerth = tB;
    }

}
