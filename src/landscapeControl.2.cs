/*
 * Builds the scenery behind the harbour: a background landscape attached to the camera, plus a row
 * of road segments, water tiles, prop sets and end-of-map objects laid along x at 11.3 units per
 * berth. GenerateLandscape picks a landscape type at random and calls CreateLandscape, which
 * spawns the prefab under cameraObj and finds its three child layers by name. Update then moves
 * those layers by fractions of the landscape's x position. InitLandscape reads the berth count
 * from user_berths on dataObj, places the end objects, adds one slot per berth and then moves the
 * end objects. AddWater keeps its tile count on the user_various component, not in this class.
 */
using UnityEngine;

public class landscapeControl : MonoBehaviour
{
    [SerializeField]
    private Transform cameraObj;
    [SerializeField]
    private GameObject dataObj;
    [SerializeField]
    private GameObject beach;
    [SerializeField]
    private GameObject classic;
    [SerializeField]
    private GameObject rainbow;
    [SerializeField]
    private GameObject clear;
    [SerializeField]
    private GameObject sunset;
    [SerializeField]
    private GameObject morning;
    [SerializeField]
    private GameObject light_rain;
    [SerializeField]
    private float coef0 = 0.95f;
    [SerializeField]
    private float coef1 = 0.9f;
    [SerializeField]
    private float coef2 = 0.85f;
    private GameObject landscapeRender;
    private GameObject layer0;
    private GameObject layer1;
    private GameObject layer2;
    /// <summary>
    /// Exclusive upper bound for the random landscape type, and the value at which keyboard cycling
    /// wraps back to beach.
    /// </summary>
    public int landscapesCount;
    
    public user_landscape.landscapeTypes landscapeType;
    /// <summary>
    /// Set only by GenerateLandscape; until then Update leaves the layer fields alone, since they
    /// may not be assigned yet.
    /// </summary>
    private bool isCreated = false;

    [SerializeField]
    private GameObject dynamicSky;
    [SerializeField]
    private GameObject parallax;
    public GameObject greenRoad;
    public GameObject water;
    public GameObject greenRoadEnd;
    private GameObject greenRoadEndRender;
    public GameObject endOfBerth;
    private GameObject endOfBerthRender;
    public GameObject noBerth;
    private GameObject noBerthRender;
    private GameObject noBerthRender2;
    public GameObject tree01;
    private GameObject tree01Render;
    public GameObject tree02;
    private GameObject tree02Render;
    public GameObject welcomeTable;
    private GameObject welcomeTableRender;
    public GameObject set01;
    public GameObject set02;
    private controlScript cS;

    public int maxSets;
    private int curSet;
    /// <summary>
    /// Used first as the world spawn point and then as the local offset from the camera.
    /// </summary>
    Vector3 landPos = new Vector3(-0.6f, 2.3f, 20);
    /// <summary>
    /// Starting value only; InitLandscape replaces it with the width of the water renderer's bounds
    /// before any tiles are placed.
    /// </summary>
    private float waterDisplacement = 14.797f;

    public void GenerateLandscape()
    {
        // Random.Range with int arguments excludes the maximum, so the result is always between 0
        // and landscapesCount - 1.
        landscapeType = (user_landscape.landscapeTypes)Random.Range(0, landscapesCount);
        CreateLandscape(landscapeType);
        isCreated = true;
    }

    public void CreateLandscape(user_landscape.landscapeTypes type)
    {
        GameObject createAs;
        // Maps each known type to its prefab; any other value falls back to classic.
        if (type == user_landscape.landscapeTypes.beach)
        {
            createAs = beach;
        }
        else if (type == user_landscape.landscapeTypes.rainbow)
        {
            createAs = rainbow;
        }
        else if (type == user_landscape.landscapeTypes.clear)
        {
            createAs = clear;
        }
        else if (type == user_landscape.landscapeTypes.sunset)
        {
            createAs = sunset;
        }
        else if (type == user_landscape.landscapeTypes.morning)
        {
            createAs = morning;
        }
        else if (type == user_landscape.landscapeTypes.classic)
        {
            createAs = classic;
        }
        else if (type == user_landscape.landscapeTypes.lightRain)
        {
            createAs = light_rain;
        }
        else
        {
            createAs = classic;
        }
        landscapeRender = Instantiate(createAs, landPos, Quaternion.identity);
        // After parenting, localPosition is set again so the landscape sits at landPos relative to
        // the camera and moves with it.
        landscapeRender.transform.parent = cameraObj;
        landscapeRender.transform.localPosition = landPos;


        // GetComponentsInChildren also returns the root and nested children. If two children share
        // a name, the last one visited is kept. If a layer name is missing, that field keeps
        // whatever it held before.
        Transform[] traverseAll = landscapeRender.GetComponentsInChildren<Transform>();
        foreach (Transform child in traverseAll)
        {
            if (child.name == "layer0")
            {
                layer0 = child.gameObject;
            }
            else if (child.name == "layer1")
            {
                layer1 = child.gameObject;
            }
            else if (child.name == "layer2")
            {
                layer2 = child.gameObject;
            }
        }
    }
    void Update()
    {
        // Return or space destroys the current landscape and builds the next type. Destroy takes
        // effect at the end of the frame, and CreateLandscape reassigns the layer fields in this
        // same call.
        if (Input.GetKeyDown("return") || Input.GetKeyDown("space"))
        {
            Destroy(landscapeRender);
            landscapeType++;
            // Wrap-around: with landscapesCount 7, type 6 increments to 7 and is reset to beach.
            if ((int)landscapeType == landscapesCount)
            {
                landscapeType = user_landscape.landscapeTypes.beach;
            }
            CreateLandscape(landscapeType);
        }

        if (isCreated)
        {
            // Only x changes; each layer keeps its own y and z. Because the landscape is a child
            // of the camera, its world x follows the camera, so the smaller coefficients make the
            // later layers lag further behind.
            layer0.transform.position = new Vector3(coef0 * landscapeRender.transform.position.x, layer0.transform.position.y, layer0.transform.position.z);
            layer1.transform.position = new Vector3(coef1 * landscapeRender.transform.position.x, layer1.transform.position.y, layer1.transform.position.z);
            layer2.transform.position = new Vector3(coef2 * landscapeRender.transform.position.x, layer2.transform.position.y, layer2.transform.position.z);
        }
    }

    /// <summary>
    /// The water width is measured before any AddWater call because it sets the spacing of the
    /// tiles. ShowMapEnd has to run before MoveMapEnd, which moves the objects that ShowMapEnd
    /// creates.
    /// </summary>
    public void InitLandscape()
    {
        dynamicSky.SetActive(true);
        parallax.SetActive(true);
        waterDisplacement = water.GetComponent<Renderer>().bounds.size.x;

        // initiation of berths
        user_berths userBerths = dataObj.GetComponent<user_berths>();
        int berthsCount = userBerths.GetBerthsCount();
        ShowMapEnd();
        for (int i = 0; i < berthsCount; i++)
        {
            AddNewSlot(i);
        }
        MoveMapEnd(berthsCount);
    }

    private void ShowMapEnd()
    {
        user_berths userBerths = dataObj.GetComponent<user_berths>();
        int berthsCount = userBerths.GetBerthsCount();
        // big table
        welcomeTableRender = Instantiate(welcomeTable, new Vector3(2.95f + 11.3f * berthsCount, 0.85f, -15), Quaternion.identity);
        welcomeTableRender.transform.parent = transform;
        // end green block
        greenRoadEndRender = Instantiate(greenRoadEnd, new Vector3(11.3f * 2 + 11.3f * berthsCount, -2.92f, 15), Quaternion.identity);
        greenRoadEndRender.transform.parent = transform;
        // end of berth
        endOfBerthRender = Instantiate(endOfBerth, new Vector3(0.95f + 11.3f * berthsCount, -1.92f, -40), Quaternion.identity);
        endOfBerthRender.transform.parent = transform;
        // no berth
        noBerthRender = Instantiate(noBerth, new Vector3(11.3f * 1 + 11.3f * berthsCount, 0.96f, -15), Quaternion.identity);
        noBerthRender.transform.parent = transform;
    }

    public void AddNewSlot(int slotNum)
    {
        // A slot's road segment sits at x = 5.77 + 11.3 * slotNum; slot 2 gives 28.37. The prop
        // set goes at the same position.
        GameObject greenRoadRender = Instantiate(greenRoad, new Vector3(5.77f + 11.3f * slotNum, 0.53f, 15), Quaternion.identity);
        greenRoadRender.transform.parent = transform;
        // section with props
        CreateStuff(greenRoadRender.transform.position);

        AddWater(slotNum);
    }

    void AddWater(int slotsNum)
    {
        user_various uV = dataObj.GetComponent<user_various>();
        int waterCount = uV.waterCountProp;
        // Every fifth slot gets no water: slots 4, 9, 14 and so on, where (slotNum + 1) % 5 is 0.
        // For slots 0 to 5, tiles are added for 0, 1, 2, 3 and 5.
        int waterCountMod = (slotsNum + 1) % 5;

        if (waterCountMod != 0)
        {
            // temp is 0 when waterCount is odd, so tiles 1, 3, 5… are unrotated and tiles 0, 2, 4…
            // are turned 180° about y. Position comes from waterCount, not from the slot, so tiles
            // stay side by side even after a skipped slot.
            int temp = (waterCount + 1) % 2;
            if (temp == 0)
            {
                GameObject waterRender = Instantiate(water, new Vector3(5.77f + waterDisplacement * waterCount, -0.98f, 20), Quaternion.identity);
                waterRender.transform.parent = transform;
                uV.waterCountProp += 1;
            }
            else
            {
                GameObject waterRender = Instantiate(water, new Vector3(5.77f + waterDisplacement *  waterCount, -0.98f, 20), Quaternion.Euler(0, 180, 0));
                waterRender.transform.parent = transform;
                uV.waterCountProp += 1;
            }

        }
    }

    void MoveMapEnd(int curSlot)
    {
        // Puts the end group after the last slot; with curSlot = 3 the road end moves to x = 17.07
        // + 33.9 = 50.97.
        greenRoadEndRender.transform.position = new Vector3(17.07f + curSlot*11.3f, 0.53f, 15); 
        endOfBerthRender.transform.position = new Vector3(0 + curSlot*11.3f, -1.92f, -4);
        noBerthRender.transform.position = new Vector3(5.77f + curSlot*11.3f, 0.53f, 15);        
        welcomeTableRender.transform.position = new Vector3(9f + curSlot*11.3f, 1.4f, 15);                        
    }

    void CreateStuff(Vector3 pos)
    {
        // Alternates between set01 and set02: curSet runs 0, 1 and goes back to 0 as soon as it
        // reaches 2. These props are not parented to this transform.
        if (curSet == 0)
        {
            Instantiate(set01, pos, Quaternion.identity);
            curSet++;
        }
        else if (curSet == 1)
        {
            Instantiate(set02, pos, Quaternion.identity);
            curSet++;
        }
        if (curSet == 2)
        {
            curSet = 0;
        }
    }
}
