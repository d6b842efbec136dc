/*
 * Spawns the harbour's people and vehicles and steers them: passengers walking to berths,
 * background walkers, workers, "SF" walkers, bus riders, helpers, cargo loaders and people leaving
 * ships. Update polls shared state on controlScript (initEnd, busActive, busMode, the berth and
 * ship lists) plus local timers, and spawns or hands out work each frame. The bus cycle runs like
 * this. SwitchBus builds a bus and sets its capacity. While no bus is active, a boarding berth
 * with room turns busSpawner on, and Update then pulls people one at a time from the ppl_control
 * hall buffer into seats from GetPosInBus. BusDisapper fades the bus out until BusDestroy clears
 * cS.busActive. Cargo loaders are queued per berth by StartCargoLoaders and released by
 * UpdateCargoLoaders, while every spawn draws its sorting order from per-lane counters.
 */
using System.Collections.Generic;
using UnityEngine;

public class ppl_spawner : MonoBehaviour
{
    /// <summary>
    /// Both controllers are looked up by scene object name in Start, so every method that reaches
    /// them depends on Start having run first.
    /// </summary>
    controlScript cS;
    ppl_control pC;
    private bool load;
    public GameObject human;
    public GameObject captain;
    public GameObject bus;
    public GameObject busMini;
    public GameObject busSchool;
    public GameObject busRasta;
    public GameObject busLondon;
    public GameObject busCity;
    public GameObject backCar;
    public GameObject busModern;
    /// <summary>
    /// The one live bus instance: SwitchBus replaces it, BusDestroy destroys it, camera parenting
    /// moves it, and riders receive it as their targetBus.
    /// </summary>
    GameObject busRender;
    [SerializeField]
    GameObject helper;
    GameObject helperRender;
    [SerializeField]
    int usedHelpers;
    int totalHelpers = 2;

    [SerializeField]
    GameObject cargoLoader;
    GameObject cargoLoaderRender;
    /// <summary>
    /// berthsToLoad, berthsToLoadT and shadowCargo are parallel lists that share one index per
    /// queued berth. They hold the berth ID, the seconds since that berth last got a loader, and
    /// the loaders already sent. They must always be added to and removed from together.
    /// </summary>
    List<int> berthsToLoad = new List<int>();
    List<float> berthsToLoadT = new List<float>();
    List<int> shadowCargo = new List<int>();
    /// <summary>
    /// Gates UpdateCargoLoaders. StartCargoLoaders sets it, and it turns off once the queue
    /// empties.
    /// </summary>
    bool isCargoLoaders = false;
    [SerializeField]
    float cargoLastLoadT;
    [SerializeField]
    float cargoMaxLoadT;
    [SerializeField]
    float cargoMaxLoadBerthT;

    [SerializeField]
    GameObject hallStack;

    bool isDebug;

    /// <summary>
    /// Counts walking passengers created by SelectTargetBerth.
    /// </summary>
    int cur_count = 0;
    int max_count = 300;

    /// <summary>
    /// Number of background walkers SpawnBackPeople creates in its single pass.
    /// </summary>
    int back_count = 5;

    int startFieldCount = 0;

    /// <summary>
    /// Pending worker counter. At -1 nothing spawns. Each SpawnWorkers call raises it, and Update
    /// spawns one worker per frame while it is 0 or more, then decrements it. Starting from -1, one
    /// call gives 0, and the next frame spawns exactly one worker and returns it to -1.
    /// </summary>
    int workersCount = -1;

    /// <summary>
    /// busMaxPpl is the capacity SwitchBus sets. busNowPPl counts riders so far and doubles as the
    /// 1-based seat index in GetPosInBus.
    /// </summary>
    public int busMaxPpl;
    public int busNowPPl;

    bool show_sf_ppl = false;

    /// <summary>
    /// Live SF walkers. SpawnSFHuman raises it, SFCountDown lowers it, and Update tops it up to 6
    /// while show_sf_ppl is set.
    /// </summary>
    int sfCount;

    float spawner_timer;
    float spawn_speed = 1.1f;
    /// <summary>
    /// bus_timer runs only while no bus is active. bus_speed is the randomized interval between
    /// scans for a boarding berth.
    /// </summary>
    float bus_timer;
    float bus_speed;
    /// <summary>
    /// Drives the bus fade in Update: alpha falls over the first second, and the bus is destroyed
    /// after two.
    /// </summary>
    float colorTimer;
    int sortingLayer;

    [SerializeField]
    int[] sortingOrders = new int[9];
    int[] sortingOrdersBackPpl = new int[5];

    void CreateBus()
    {
        SwitchBus(0);
    }

    /// <summary>
    /// Resolves the two controllers, picks the first boarding gap, builds the default bus and seeds
    /// the lane counters. The first gap comes from integer Random.Range(5, 8), so it is 5, 6 or 7
    /// seconds.
    /// </summary>
    void Start () {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();
        pC = GameObject.Find("peopleControl").GetComponent<ppl_control>();

        busTimerBorder = Random.Range(5, 8);
        bus_speed = Random.Range(1f, 3f);
        CreateBus();
        for (int a = 0; a < 9; a++)
        {
            // Lane a starts at a*1000, so the first SetSortingOrder(3) returns 3001. Lane 0 starts
            // at 5 instead of 0.
            sortingOrders[a] = a * 1000;
            if (a == 0) sortingOrders[a] = 5;
        }
        for (int a = 0; a < 5; a++)
        {
            sortingOrdersBackPpl[a] = a;
        }
    }

    bool backSpawn = false;
    bool backSpawnOnce = false;

    /// <summary>
    /// Scatters back_count walkers on the five back lines at z 6. Their x is random between 1 and
    /// berths*11, so 3 berths give x in [1, 33). Each walker's ppl_ai is swapped for ppl_back_ai.
    /// Setting backSpawn makes Update call this only once.
    /// </summary>
    void SpawnBackPeople()
    {
        for (int a = 0; a < back_count; a++)
        {
            // Integer Random.Range(0, 5) yields 0 to 4, matching the five ChooseBackLine cases.
            int randomYPos = Random.Range(0, 5);
            float randomPosX = Random.Range(1f, cS.list_berths.Count * 11);
            int randomYrot = 0;

            GameObject humSpawned = Instantiate(human, new Vector3(randomPosX, ChooseBackLine(randomYPos), 6), Quaternion.Euler(0, randomYrot, 0));
            humSpawned.GetComponent<ppl_ai>().enabled = false;
            humSpawned.GetComponent<ppl_back_ai>().enabled = true;
            character_generator tmp = humSpawned.GetComponent<character_generator>();
            tmp.moving = true;
            tmp.humanSortingOrder = 0;
            tmp.enabled = true;
        }
        backSpawn = true;
    }

    float backSpawnT = 0f;
    float backSpawnTMax = 0f;

    /// <summary>
    /// Arms a one-shot delayed walker that Update spawns after 3 to 6 seconds. A second call before
    /// it fires only re-rolls the delay; the elapsed time is kept.
    /// </summary>
    public void SpawnBackHuman()
    {
        backSpawnOnce = true;
        backSpawnTMax = Random.Range(3f, 6f);
    }

    bool backCarSpawned = false;

    void Update()
    {
        if (cS.initEnd)
        {
            // Background walkers appear once, only after controlScript reports initEnd.
            if (!backSpawn)
            {
                SpawnBackPeople();
            }
        }

        if (busSpawner)
        {
            // A person boards only when the gap has elapsed, the bus has room and the hall buffer
            // is not empty. Otherwise the gap timer advances, so after each boarding the wait
            // restarts from zero.
            if(busTimer >= busTimerBorder && busNowPPl < busMaxPpl && pC.GetPPlInHallCount() != 0)
            {
                // The count is raised before the seat lookup, so the first rider (count 1) takes
                // seats[0].
                busNowPPl++;
                Debug.LogWarning("bale " + busNowPPl);
                Debug.LogWarning("ppl left " + pC.GetPPlInHallCount());
                GameObject targetBusguy = pC.GetHumanFromBufferZone();
                targetBusguy.SetActive(true);
                ppl_ai_bus tmpControl = targetBusguy.GetComponent<ppl_ai_bus>();
                tmpControl.enabled = true;
                tmpControl.targetBus = busRender;
                // The rider who fills the bus or empties the hall is flagged lastGuy. With
                // busMaxPpl 4 and the hall emptied on the third boarding, the third rider is
                // flagged.
                if(busNowPPl == busMaxPpl || pC.GetPPlInHallCount() == 0)
                {
                    Debug.LogWarning("alive");
                    tmpControl.lastGuy = true;
                }
                // The seat layout is chosen by cS.busType, not by this spawner's busActive.
                tmpControl.positionInBus = GetPosInBus(cS.busType);
                // The "busHuman" name and the parenting under this spawner are what SwitchBus
                // searches for when it destroys riders.
                targetBusguy.name = "busHuman";
                targetBusguy.transform.parent = transform;
                // Later gaps are float values between 3 and 8 seconds.
                busTimerBorder = Random.Range(3f, 8f);
                busTimer = 0f;
            }
            else
            {
                busTimer += Time.deltaTime;
            }
        }

        spawner_timer += Time.deltaTime;

        // Each worker spawns at x 0 on a random lane (integer range 0 to 8). z = -5 + lane y, so
        // lane 0 gives y -1.4 and z -6.4. targetBerthID is set to the berth count, one past the
        // last real index, which AddHuman treats as a worker.
        if (workersCount >= 0)
        {
            float randomPosX = Random.Range(-1.4f, -2.2f);
            int YPos = Random.Range(0, 9);
            GameObject humSpawned = Instantiate(human, Vector3.zero + new Vector3(0, ChooseLine(YPos), -5 + ChooseLine(YPos)), Quaternion.identity);
            humSpawned.transform.parent = transform;
            character_generator tmp = humSpawned.GetComponent<character_generator>();
            tmp.humanSortingOrder = SetSortingOrder(YPos);
            tmp.worker = true;
            tmp.enabled = true;
            ppl_ai tmpControl = humSpawned.GetComponent<ppl_ai>();
            tmpControl.targetBerthID = cS.list_berths.Count;
            workersCount--;
        }

        // While no bus is active, a scan runs every bus_speed seconds for docked ships in boarding
        // status whose shadow count is below capacity. bus_timer resets only when such a berth
        // exists, so with none the scan repeats every frame.
        if (!cS.busActive)
        {
            bus_timer += Time.deltaTime;
            if (bus_timer > bus_speed)
                {
                List<int> tmp_berths = new List<int>();
                for (int i = 0; i < cS.list_berths.Count; i++)
                {
                    if(cS.list_berths[i].shipInStock)
                    {
                        if (cS.list_ships[cS.list_berths[i].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.boarding
                            && cS.list_berths[i].ppl_now_shadow < cS.list_ships[cS.list_berths[i].shipUniqueID].ppl_capacity)
                        {
                            tmp_berths.Add(i);
                        }

                        if(isDebug) Debug.Log("boarding: capacity is " + cS.list_ships[cS.list_berths[i].shipUniqueID].ppl_capacity.ToString()
                            + " shadow " + cS.list_berths[i].ppl_now_shadow.ToString());
                    }
                }

                if (tmp_berths.Count != 0)
                {
                    busSpawner = true;
                    bus_timer = 0f;
                    bus_speed = Random.Range(3f, 5f);
                }
            }
        }

        // busMode is a one-shot request: the bus is parented to the camera and the flag is
        // cleared, so this runs once per request.
        if (cS.busMode)
        {
            GameObject camera = GameObject.Find("tk2dCamera");
            busRender.transform.parent = camera.transform;
            cS.busMode = false;
        }
        // During the first second alpha is 1 - t, so 0.25 s gives 0.75. Between 1 and 2 seconds
        // nothing changes. Past 2 seconds the timer resets and the bus is destroyed.
        if (busColorChange)
        {
            colorTimer += Time.deltaTime / 1f;
            if(colorTimer < 1f)
            {
                tmp_color.a = 1 - colorTimer;
                busRealColor.color = tmp_color;
            }
            else if(colorTimer > 2f)
            {
                colorTimer = 0f;
                busColorChange = false;
                BusDestroy();
            }
        }

        if (backSpawnOnce)
        {
            if (backSpawnT < backSpawnTMax)
            {
                backSpawnT += Time.deltaTime;
            }
            else
            {
                backSpawnT = 0f;
                backSpawnOnce = false;
                int randomYPos = Random.Range(0, 5);
                int randomYrot = 0;

                // The delayed walker enters at the right edge (berths*11) at z 9, behind the z-6
                // crowd.
                GameObject humSpawned = Instantiate(human, new Vector3(cS.list_berths.Count * 11, ChooseBackLine(randomYPos), 9), Quaternion.Euler(0, randomYrot, 0));
                humSpawned.GetComponent<ppl_ai>().enabled = false;
                humSpawned.GetComponent<ppl_back_ai>().enabled = true;
                character_generator tmp = humSpawned.GetComponent<character_generator>();
                tmp.moving = true;
                tmp.enabled = true;
            }
        }

        // Spawns at most one SF walker per frame until six are alive.
        if(sfCount < 6 && show_sf_ppl)
        {
            SpawnSFHuman();
        }

        if(isCargoLoaders)
        {
            UpdateCargoLoaders();
        }
    }

    /// <summary>
    /// Counts an arrival at a real berth. An index at or past the berth count, such as a worker's
    /// target, only logs.
    /// </summary>
    public void AddHuman (int target)
    {
        if (target < cS.list_berths.Count)
        {
            cS.list_berths[target].ppl_now++;
        }
        else
        {
            Debug.LogWarning ("spawn worker");
        }
    }

    /// <summary>
    /// Finds the "ship"-tagged object whose shipBerthID matches target; with several matches, the
    /// last one wins. It collects that ship's children named "slot" and walks every ppl_ai under
    /// this spawner that targets that berth. The first people, up to the slot count, are stopped
    /// and seated in slot order, and the rest are removed from the berth. With 3 slots and 5
    /// waiting, 3 are seated and 2 removed.
    /// </summary>
    public void SetInShip (int target)
    {
        GameObject targetShip = null;

        GameObject[] shipsGOs = GameObject.FindGameObjectsWithTag("ship");
        if(isDebug) Debug.Log("total: " + shipsGOs.Length);
        foreach (GameObject a in shipsGOs)
        {
            if(isDebug) Debug.Log("name is: " + a.name);
            ship_control tmpshipControl = a.GetComponent<ship_control>();
            if(tmpshipControl.shipBerthID == target)
            {
                targetShip = a;
            }
        }

        if (targetShip != null)
        {
            if(isDebug) Debug.Log("starting forming peopleArray");
            ppl_ai[] peopleArray = gameObject.GetComponentsInChildren<ppl_ai>();
            // A 1-based slot cursor: slot isFree - 1 is the next one to fill.
            int isFree = 1;

            ship_control tmpShipControl2 = targetShip.GetComponent<ship_control>();

            ship_info _shipInfo = GetComponent<ship_info>();
            _shipInfo.ChangePplPos(tmpShipControl2.GetShipID());

            List<GameObject> freeSlots = new List<GameObject>();

            // The search also returns the ship's own transform; only objects named exactly "slot"
            // are kept, in hierarchy order.
            Transform[] shipChildren = targetShip.GetComponentsInChildren<Transform>();
            foreach (Transform a in shipChildren)
            {
                if(a.gameObject.name == "slot")
                {
                    freeSlots.Add(a.gameObject);
                }
            }
            if(isDebug) Debug.Log("slotsArray finished, count is " + freeSlots.Count.ToString());

            foreach (ppl_ai a in peopleArray)
            {
                if (isFree <= freeSlots.Count && a.targetBerthID == target)
                {
                    a.StopMoving();
                    charTransparent tmpTransparent = a.gameObject.GetComponent<charTransparent>();
                    tmpTransparent.enabled = true;
                    tmpTransparent.SetHumanOnShip(freeSlots[isFree - 1], freeSlots[isFree - 1].transform.position);
                    isFree++;
                }
                else if (a.targetBerthID == target)
                {
                    if (isDebug) Debug.Log("another ppl is going to die, target is " + target);
                    charTransparent tmpTransparent = a.gameObject.GetComponent<charTransparent>();
                    tmpTransparent.enabled = true;
                    tmpTransparent.RemoveHumanFromBerth();
                }
            }
        }
        else
        {
            if(isDebug) Debug.LogError("ship gameObject is null, cant replace berth ppl");
        }
    }

    public void BusSpawn (int target, short count, Vector3 pos)
    {
        Debug.Log("unused method");
        Debug.Break();
        // Reserves count places in the berth's shadow tally first. It then creates that many
        // passengers 0.5 apart in x, starting half a unit above and one unit behind pos.
        cS.list_berths[target].ppl_now_shadow += count;
        for (int i = 0; i < count; i++)
        {
            float randomPosX = Random.Range(-1.4f, -2.2f);
            GameObject tmpPerson = Instantiate(human, pos + new Vector3(0.5f*i, 0.5f, 1f), Quaternion.identity);
            tmpPerson.transform.parent = transform;
            ppl_ai tmpOptions = tmpPerson.GetComponent<ppl_ai>();
            tmpOptions.targetBerthID = target;
        }
    }

    /// <summary>
    /// Re-parents the bus under this spawner so it stops following the camera.
    /// </summary>
    public void BusDeactivate()
    {
        busRender.transform.parent = gameObject.transform;
    }

    tk2dSprite busRealColor;
    Color tmp_color;
    bool busColorChange = false;

    /// <summary>
    /// Detaches the bus from the camera and captures its sprite colour. Update then fades that
    /// colour and finishes with BusDestroy.
    /// </summary>
    public void BusDisapper()
    {
        if(isDebug) Debug.Log("BusDisapper");
        busRender.transform.parent = gameObject.transform;
        busRealColor = busRender.GetComponent<tk2dSprite>();
        tmp_color = busRealColor.color;
        busColorChange = true;
    }

    /// <summary>
    /// cS.busActive is cleared whether or not a bus existed, which lets Update resume scanning for
    /// a boarding berth.
    /// </summary>
    public void BusDestroy()
    {
        if(busRender != null)
        {
            Destroy(busRender);
        }
        else
        {
            if(isDebug) Debug.LogWarning("no bus to destroy");
        }
        if(isDebug) Debug.Log("STILL DIS");
        cS.busActive = false;
    }

    public void SpawnBackCar()
    {
        backCarSpawned = false;
    }

    public void SetBusToCamera()
    {
        GameObject camera = GameObject.Find("tk2dCamera");
        busRender.transform.parent = camera.transform;
    }

    /// <summary>
    /// For any nonzero type, the old bus is destroyed, the static notification icon is deactivated
    /// and rider objects under this spawner are destroyed. A prefab is then placed at (-9, -1.8,
    /// -4). Capacities by type: 1 is 4, 2 is 6, 3 is 10, 4 is 10, 6 is 8 and 7 is 4. Type 0 only
    /// creates the default bus.
    /// </summary>
    public void SwitchBus(int busType)
    {
        if(isDebug) Debug.Log("Bus has been switched" + busType.ToString());
        if (busType != 0)
        {
            Vector3 tmp_pos = busRender.transform.position;
            Destroy(busRender);

            icon_notifs tmp_in = GameObject.Find("_Control").GetComponent<icon_notifs>();
            tmp_in.DeactivateStatic();

            Transform[] busChildren = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform a in busChildren)
            {
                if(a.gameObject.name == "busHuman")
                {
                    Destroy(a.gameObject);
                }
            }
        }
        else
        {
            busRender = Instantiate(bus, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            // Type 0 is recorded as 1, so RecreateBus rebuilds it as type 1, which uses the same
            // prefab and capacity.
            busActive = 1;
            busMaxPpl = 4;
        }
        if (busType == 1)
        {
            busRender = Instantiate(bus, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            busMaxPpl = 4;
        }
        if (busType == 2)
        {
            busRender = Instantiate(busMini, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            busMaxPpl = 6;
        }
        if (busType == 3)
        {
            busRender = Instantiate(busSchool, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            busMaxPpl = 10;
        }
        if(busType == 4)
        {
            busRender = Instantiate(busLondon, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            busMaxPpl = 10;
        }
        if (busType == 6)
        {
            busRender = Instantiate(busRasta, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            busMaxPpl = 8;
        }
        if (busType == 7)
        {
            busRender = Instantiate(busCity, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
            busMaxPpl = 4;
        }

        // GetComponentInChildren<Transform> returns the bus root, and iterating a Transform visits
        // its direct children. The body is set to 5000, the driver to 4999 and the back to 4998,
        // with wheels and windows at 5001.
        foreach (Transform child in busRender.GetComponentInChildren<Transform>())
        {
            if (child.name == "bus")
            {
                tk2dSprite tmp = child.GetComponent<tk2dSprite>();
                tmp.SortingOrder = 5000;
            }
            if (child.name == "driver")
            {
                tk2dSprite tmp2 = child.GetComponent<tk2dSprite>();
                tmp2.SortingOrder = 4999;
            }
            if (child.name == "wheel")
            {
                tk2dSprite tmp3 = child.GetComponent<tk2dSprite>();
                tmp3.SortingOrder = 5001;
            }
            if (child.name == "wheel2")
            {
                tk2dSprite tmp5 = child.GetComponent<tk2dSprite>();
                tmp5.SortingOrder = 5001;
            }
            if (child.name == "win")
            {
                tk2dSprite tmp7 = child.GetComponent<tk2dSprite>();
                tmp7.SortingOrder = 5001;
            }
            if (child.name == "back")
            {
                tk2dSprite tmp6 = child.GetComponent<tk2dSprite>();
                tmp6.SortingOrder = 4998;
            }
        }

        // Records the type for RecreateBus and empties the seat count.
        busActive = busType;
        if(busType == 0)
        {
            busActive = 1;
        }
        busNowPPl = 0;
    }

    public void BusMoving()
    {
        busControl tmp = busRender.GetComponent<busControl>();
        tmp.moving = true;
        tmp.ShowBusDialog();
    }

    public Vector3 ActualPosInBus()
    {
        return GetPosInBus(cS.busType);
    }

    /// <summary>
    /// Returns the seat for the rider numbered busNowPPl. The first half of each layout sits in the
    /// z-4 row and the rest in the z-5 row. Type 2 with busNowPPl 4 gives seats[3] = (0.22, 0.16,
    /// 5). Type 7 and other unlisted types, or a count out of range, give Vector3.zero.
    /// </summary>
    Vector3 GetPosInBus(int type)
    {
        Vector3[] seats;
        switch (type)
        {
            case 1:
                seats = new Vector3[]
                {
                    new Vector3(-0.73f, 0.26f, 4f), new Vector3(-0.18f, 0.26f, 4f),
                    new Vector3(-0.73f, 0.26f, 5f), new Vector3(-0.18f, 0.26f, 5f)
                };
                break;
            case 2:
                seats = new Vector3[]
                {
                    new Vector3(0.22f, 0.16f, 4f), new Vector3(-0.36f, 0.16f, 4f), new Vector3(-1.02f, 0.16f, 4f),
                    new Vector3(0.22f, 0.16f, 5f), new Vector3(-0.36f, 0.16f, 5f), new Vector3(-1.02f, 0.16f, 5f)
                };
                break;
            case 3:
                seats = new Vector3[]
                {
                    new Vector3(-1.67f, 0.19f, 4f), new Vector3(-1.03f, 0.19f, 4f), new Vector3(-0.53f, 0.19f, 4f),
                    new Vector3(-0.01f, 0.19f, 4f), new Vector3(0.5f, 0.19f, 4f),
                    new Vector3(-1.67f, 0.19f, 5f), new Vector3(-1.03f, 0.19f, 5f), new Vector3(-0.53f, 0.19f, 5f),
                    new Vector3(-0.01f, 0.19f, 5f), new Vector3(0.5f, 0.19f, 5f)
                };
                break;
            case 4:
                seats = new Vector3[]
                {
                    new Vector3(1.28f, 0.19f, 4f), new Vector3(0.65f, 0.19f, 4f), new Vector3(-0.028f, 0.19f, 4f),
                    new Vector3(-0.7f, 0.19f, 4f), new Vector3(1.85f, 0.91f, 4f),
                    new Vector3(1.29f, 0.91f, 5f), new Vector3(0.63f, 0.91f, 5f), new Vector3(-0.03f, 0.91f, 5f),
                    new Vector3(-0.69f, 0.91f, 5f), new Vector3(-1.28f, 0.91f, 5f)
                };
                break;
            case 6:
                seats = new Vector3[]
                {
                    new Vector3(0.37f, 0.16f, 4f), new Vector3(-0.37f, 0.16f, 4f),
                    new Vector3(-0.93f, 0.16f, 4f), new Vector3(-1.45f, 0.16f, 4f),
                    new Vector3(0.37f, 0.16f, 5f), new Vector3(-0.37f, 0.16f, 5f),
                    new Vector3(-0.93f, 0.16f, 5f), new Vector3(-1.45f, 0.16f, 5f)
                };
                break;
            default:
                if (isDebug) Debug.LogWarning("Cant find human position");
                return Vector3.zero;
        }

        if (busNowPPl >= 1 && busNowPPl <= seats.Length)
        {
            return seats[busNowPPl - 1];
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Lanes 0 to 8 step y down by 0.1, from -1.4 to -2.2. Any other value falls back to -1.8, lane
    /// 4's value. Callers also use y in z = -5 + y, so lower lanes sit nearer the camera.
    /// </summary>
    public float ChooseLine(int way)
    {
        switch (way)
        {
            case 0: return -1.4f;
            case 1: return -1.5f;
            case 2: return -1.6f;
            case 3: return -1.7f;
            case 4: return -1.8f;
            case 5: return -1.9f;
            case 6: return -2f;
            case 7: return -2.1f;
            case 8: return -2.2f;
            default: return -1.8f;
        }
    }

    /// <summary>
    /// Five back lines from 0.8 to 1.0 in steps of 0.05. Unknown values fall back to the first
    /// line.
    /// </summary>
    float ChooseBackLine(int way)
    {
        switch (way)
        {
            case 0: return 0.8f;
            case 1: return 0.85f;
            case 2: return 0.9f;
            case 3: return 0.95f;
            case 4: return 1f;
            default: return 0.8f;
        }
    }

    /// <summary>
    /// Pre-increments the lane counter, so each spawn in a lane draws above the previous one. way
    /// must be 0 to 8.
    /// </summary>
    public int SetSortingOrder(int way)
    {
        sortingOrders[way]++;
        return sortingOrders[way];
    }

    /// <summary>
    /// The last bus type SwitchBus built, read by RecreateBus.
    /// </summary>
    [SerializeField]
    int busActive = 0;

    [SerializeField]
    private bool busSpawner = false;
    [SerializeField]
    private float busTimerBorder;
    [SerializeField]
    private float busTimer;

    /// <summary>
    /// Rebuilds the bus of the last type. Through SwitchBus, this also destroys the old bus and its
    /// riders.
    /// </summary>
    public void RecreateBus()
    {
        Debug.Log("TRANGLE" + busActive.ToString());
        SwitchBus(busActive);
        busNowPPl = 0;
    }

    public GameObject GetBus()
    {
        return busRender;
    }

    /// <summary>
    /// Queues one worker for Update.
    /// </summary>
    public void SpawnWorkers()
    {
        workersCount++;
    }

    /// <summary>
    /// SF walkers use only lanes 4 to 8 and enter at x -20, further left than passengers at -15.
    /// They target berth -1 and are marked by MarkAsSF.
    /// </summary>
    public void SpawnSFHuman()
    {
        float randomPosX = Random.Range(-1.4f, -2.2f);
        int YPos = Random.Range(4, 9);
        GameObject humSpawned = Instantiate(human, Vector3.zero + new Vector3(-20, ChooseLine(YPos), -5 + ChooseLine(YPos)), Quaternion.identity);
        humSpawned.transform.parent = transform;
        character_generator tmp = humSpawned.GetComponent<character_generator>();
        tmp.humanSortingOrder = SetSortingOrder(YPos);
        tmp.enabled = true;
        ppl_ai tmpControl = humSpawned.GetComponent<ppl_ai>();
        tmpControl.targetBerthID = -1;
        tmpControl.MarkAsSF();
        sfCount++;
    }

    public void SFCountDown()
    {
        sfCount--;
    }

    public void SetBusTargetBerth(int tB)
    {
        busControl tmpBus = busRender.GetComponent<busControl>();
        tmpBus.SetTargetBerth(tB);
    }

    /// <summary>
    /// type 0 spawns a walking passenger and type 1 directs the bus. With no docked ships, the
    /// candidates are berths with fewer than 2 reserved. With docked ships, the candidates are
    /// boarding berths with room, and type 1 falls back to any docked berth. For example, ships at
    /// berths 1 and 2, where only berth 2 is boarding with 10 of 20 reserved, give target 2.
    /// </summary>
    public void SelectTargetBerth (int type)
    {
        int targetBerth = -1;

        List<int> tmp_berths = new List<int>();
        for (int i = 0; i < cS.list_berths.Count; i++)
        {
            if (cS.list_berths[i].shipInStock)
            {
                tmp_berths.Add(i);
            }
        }

        if (tmp_berths.Count == 0)
        {
            List<int> tmp_berths2 = new List<int>();
            for (int i = 0; i < cS.list_berths.Count; i++)
            {
                if(isDebug) Debug.Log("checked berth is" + i.ToString() + "shadow is " + cS.list_berths[i].ppl_now_shadow.ToString());
                if(cS.list_berths[i].ppl_now_shadow < 2)
                {
                    tmp_berths2.Add(i);
                }
            }

            if (tmp_berths2.Count > 0)
            {
                int randomNumber = Random.Range(0, tmp_berths2.Count);
                targetBerth = tmp_berths2[randomNumber];
                if(type == 1)
                {
                    Debug.LogWarning("here!");
                }
            }
            else
            {
                targetBerth = -1;
            }
        }
        else
        {
            if(type == 1)
            {
                Debug.LogWarning("here 1!");
            }
            List<int> tmp_berths2 = new List<int>();
            for (int i = 0; i < tmp_berths.Count; i++)
            {
                if (cS.list_ships[cS.list_berths[tmp_berths[i]].shipUniqueID].shipStatus == global_shipsClass.shipStatuses.boarding
                            && cS.list_berths[tmp_berths[i]].ppl_now_shadow < cS.list_ships[cS.list_berths[tmp_berths[i]].shipUniqueID].ppl_capacity)
                {
                    tmp_berths2.Add(tmp_berths[i]);
                }
            }

            if (tmp_berths2.Count != 0)
            {
                int randomNumber2 = Random.Range(0, tmp_berths2.Count);
                targetBerth = tmp_berths2[randomNumber2];
                if (type == 1)
                {
                    Debug.LogWarning("Нашли с посадкой!");
                }
            }
            else
            {
                if (type == 1)
                {
                    int randomNumber2 = Random.Range(0, tmp_berths.Count);
                    targetBerth = tmp_berths[randomNumber2];
                    Debug.LogWarning("Нашли с кораблём!");
                }
            }
        }

        // Type 0 spawns only when this roll is above 0.05, so about 95% of calls with a valid
        // target create a person.
        float randomXSpawn = Random.Range(0f, 1f);
        
        if(targetBerth != -1)
        {
            if (randomXSpawn > 0.05f && type == 0)
            {
                float randomPosX = Random.Range(-1.4f, -2.2f);
                int YPos = Random.Range(0, 9);
                GameObject humSpawned = Instantiate(human, Vector3.zero + new Vector3(-15, ChooseLine(YPos), -5 + ChooseLine(YPos)), Quaternion.identity);
                humSpawned.transform.parent = transform;
                character_generator tmp = humSpawned.GetComponent<character_generator>();
                tmp.humanSortingOrder = SetSortingOrder(YPos);
                tmp.enabled = true;
                ppl_ai tmpControl = humSpawned.GetComponent<ppl_ai>();
                tmpControl.targetBerthID = targetBerth;
                // The shadow tally is raised at spawn, before the person arrives, so later
                // selections see the reservation. In an empty harbour each berth is chosen until
                // it has 2 reserved.
                cS.list_berths[targetBerth].ppl_now_shadow++;
                if (isDebug) Debug.Log("Total is" + cS.list_berths[targetBerth].ppl_now_shadow.ToString());
                cur_count++;
            }
            else if (type == 1)
            {
                SetBusTargetBerth(targetBerth);
            }
        }
        else
        {
            // With no target, the bus is sent to a random berth index from 0 up to the berth count
            // minus one.
            if (type == 1)
            {
                int randomNum = Random.Range(0, cS.list_berths.Count);
                SetBusTargetBerth(randomNum);
                Debug.LogError("RanDom");
            }
        }
    }

    /// <summary>
    /// Places a helper at x 0, half a unit above the target y, on lane 0's depth and sort counter.
    /// It is given targetPos.x to walk to and the object to destroy, and its targetBerthID is one
    /// past the last berth.
    /// </summary>
    public void SpawnHelper(Vector3 targetPos, GameObject objToDestroy)
    {
        Debug.LogWarning("t is " + targetPos.y.ToString());
                helperRender = Instantiate(helper, Vector3.zero + new Vector3(0f, 0.5f + targetPos.y, -5 + ChooseLine(0)), Quaternion.identity);
                helperRender.transform.parent = transform;
                character_generator tmp = helperRender.GetComponent<character_generator>();
                tmp.humanSortingOrder = SetSortingOrder(0);
                tmp.helper = true;
                tmp.enabled = true;
                ppl_helper_ai tmpControl = helperRender.GetComponent<ppl_helper_ai>();
                tmpControl.targetBerthID = cS.list_berths.Count;
                tmpControl.SetTargetPosX(targetPos.x);
                tmpControl.SetObjToDestroy(objToDestroy);
                usedHelpers++;
    }

    /// <summary>
    /// Queues a berth with a zero wait. Queuing the same berth twice adds a second entry, but
    /// IndexOf lookups always find the first.
    /// </summary>
    public void StartCargoLoaders(int berthNum)
    {
        berthsToLoad.Add(berthNum);
        berthsToLoadT.Add(0f);
        shadowCargo.Add(0);
        isCargoLoaders = true;
    }

    /// <summary>
    /// Advances every queued berth's wait by the frame time. It returns the berth with the longest
    /// wait (the first on ties) if that wait exceeds cargoMaxLoadBerthT, and -1 otherwise. With
    /// waits 0.4 and 1.2 and a threshold of 1, the second berth is returned. Waits keep growing
    /// even while the global cooldown blocks spawning.
    /// </summary>
    int GetBerthToSpawnCL()
    {
        float tmp = 0f;
        int tmpNum = -1;
        for(int i = 0; i < berthsToLoadT.Count; i++)
        {
            berthsToLoadT[i] += Time.deltaTime;
            if(berthsToLoadT[i] > tmp)
            {
                tmp = berthsToLoadT[i];
                tmpNum = i;
            }
        }

        if(tmp > cargoMaxLoadBerthT)
        {
            return berthsToLoad[tmpNum];
        }
        else
        {
            return -1;
        }
    }

    int cargoIconPos = 0;

    /// <summary>
    /// Releases a loader only when both the global cooldown and a berth's wait allow it; the
    /// cooldown advances only on frames that do not release. An empty queue switches the system off
    /// and rewinds the icon cursor.
    /// </summary>
    void UpdateCargoLoaders()
    {
        if(berthsToLoad.Count != 0)
        {
            int berthID = GetBerthToSpawnCL();

            if (cargoLastLoadT >= cargoMaxLoadT && berthID != -1)
            {
                cargoLastLoadT = 0f;
                cargoLoaderRender = Instantiate(cargoLoader, Vector3.zero + new Vector3(-9f, -1.8f, -4f), Quaternion.identity);
                cargoLoader_ai tmpAOptions = cargoLoaderRender.GetComponent<cargoLoader_ai>();
                tmpAOptions.SetTargetBerth(berthID);
                tmpAOptions.spawnerObj = gameObject;

                foreach (Transform child in cargoLoaderRender.GetComponentInChildren<Transform>())
                {
                    if (child.name == "loader_base")
                    {
                        tk2dSprite tmp = child.GetComponent<tk2dSprite>();
                        tmp.SortingOrder = 5050;
                    }
                    if (child.name == "loader_wheel")
                    {
                        tk2dSprite tmp = child.GetComponent<tk2dSprite>();
                        tmp.SortingOrder = 5051;
                    }
                    if (child.name == "loader_shelf")
                    {
                        tk2dSprite tmp = child.GetComponent<tk2dSprite>();
                        tmp.SortingOrder = 5050;
                    }
                    if (child.name == "loader_cargo")
                    {
                        tk2dSprite tmp = child.GetComponent<tk2dSprite>();
                        // The icon cursor runs across all berths, so SetCargoToDelete must have
                        // registered an icon for every loader released before the queue empties.
                        tmp.SetSprite(cargoIconsToDelete[cargoIconPos]);
                        cargoIconPos++;
                        tmp.SortingOrder = 5051;
                    }
                }

                // Once a berth's sent loaders reach its totalCargo, all three parallel entries are
                // removed. Otherwise its wait restarts. A berth with totalCargo 3 gets exactly
                // three loaders.
                shadowCargo[berthsToLoad.IndexOf(berthID)]++;
                if (shadowCargo[berthsToLoad.IndexOf(berthID)] >= cS.list_berths[berthID].totalCargo)
                {
                    int tmpListPos = berthsToLoad.IndexOf(berthID);
                    berthsToLoad.RemoveAt(tmpListPos);
                    berthsToLoadT.RemoveAt(tmpListPos);
                    shadowCargo.RemoveAt(tmpListPos);
                }
                else
                {
                    berthsToLoadT[berthsToLoad.IndexOf(berthID)] = 0f;
                }
            }
            else
            {
                cargoLastLoadT += Time.deltaTime;
            }
        }
        else
        {
            isCargoLoaders = false;
            cargoIconPos = 0;
        }
    }

    /// <summary>
    /// Called per delivered load, raising the berth's cargo_now.
    /// </summary>
    public void AddCargoFromLoader(int tmp_berthID)
    {
        cS.list_berths[tmp_berthID].cargo_now++;
    }

    List<string> cargoIconsToDelete = new List<string>();
    public void SetCargoToDelete(string tmp_cargo)
    {
        cargoIconsToDelete.Add(tmp_cargo);
    }

    /// <summary>
    /// Creates a motionless person inside a slot: it is parented to the slot and its ppl_ai is
    /// disabled.
    /// </summary>
    public void CreateHumanInSlot(Transform tmp_targetObj)
    {
        GameObject humSpawned = Instantiate(human, tmp_targetObj.position, Quaternion.identity);
        humSpawned.transform.parent = tmp_targetObj.transform;
        character_generator tmp = humSpawned.GetComponent<character_generator>();
        tmp.humanSortingOrder = SetSortingOrder(0);
        tmp.enabled = true;
        ppl_ai tmpControl = humSpawned.GetComponent<ppl_ai>();
        tmpControl.enabled = false;
    }

    /// <summary>
    /// Moves a person off a ship to x = 5 + 0.5*pos + 11.36*berth, so berth 2 at position 3 gives
    /// 29.22, on a random lane with z = -5 + y. The person is then handed to ppl_ai_arrival, with
    /// targetBerthID set to minus the berth count.
    /// </summary>
    public void SpawnHumanFromShip(GameObject tmp_obj, int pos, int tmpBerthNum)
    {
        float randomPosY = Random.Range(-1.4f, -2.2f);
        int YPos = Random.Range(0, 9);

        tmp_obj.transform.position = new Vector3(5 + 0.5f * pos + 11.36f * tmpBerthNum, ChooseLine(YPos), -5 + ChooseLine(YPos));
        tmp_obj.transform.parent = GameObject.Find("peopleControl").transform;
        // SetSortingOrder inside this log also consumes a value, so this lane's counter advances
        // twice per call.
        Debug.LogWarning("WaY is " + YPos + " and " + SetSortingOrder(YPos));
        character_generator tmpBush = tmp_obj.GetComponent<character_generator>();
        tmpBush.humanSortingOrder = SetSortingOrder(YPos);
        tmpBush.enabled = true;
        tmpBush.UpdateSortingOrder();
        
        ppl_ai_arrival humSpawnedControl = tmp_obj.GetComponent<ppl_ai_arrival>();
        humSpawnedControl.enabled = true;

        ppl_ai humSpawnedPPLControl = tmp_obj.GetComponent<ppl_ai>();
        humSpawnedPPLControl.targetBerthID = -cS.list_berths.Count;
    }

    /// <summary>
    /// Riders found under the bus are renamed back from "busHuman" and moved under hallStack.
    /// </summary>
    public void RemovePplFromBus()
    {
        Transform[] busChildren = busRender.transform.GetComponentsInChildren<Transform>();
        foreach (Transform a in busChildren)
        {
            if (a.gameObject.name == "busHuman")
            {
                a.transform.name = "char_men_basic";
                a.transform.parent = hallStack.transform;
            }
        }
    }
}
