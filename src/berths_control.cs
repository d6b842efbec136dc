using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Visual Handler Of Berths
/// </summary>
public class berths_control : MonoBehaviour
{
    GameObject berthPreviewRender;
    [SerializeField]
    GameObject dataObj;
    [SerializeField]
    GameObject timeObj;
    [SerializeField]
    GameObject congratulation;

    //objects representing every single berth
    Dictionary<int, GameObject> berthViews = new Dictionary<int, GameObject>();

    //berths start pos
    float startBerthsPos = .2f;

    /// <summary>
    /// After calling, moves berth position to the claimed by player
    /// </summary>
    public bool BuyBerth()
    {
        Debug.Log("Berth is yours, milord");
        //get all user berths
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        //set last berth state to unselected
        dataClass.userBerths[dataClass.userBerths.Count - 1].SetBerthState(local_berthclass.berthStatuses.unselected);
        //change last berth visual
        ChangeBerthView(dataClass.userBerths.Count - 1, local_berthclass.berthTypes.service_preparingBuilding);
        return true;
    }
    /// <summary>
    /// Creates Visual With Defined Parameters
    /// </summary>
    public void CreateBerthView(int berthID, local_berthclass.berthTypes berthType, int berthPos)
    {
        berth_selector selector = GetComponent<berth_selector>();
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        GameObject instBerth;

        if (dataClass.userBerths[berthPos].GetBerthStatus() == local_berthclass.berthStatuses.building)
        {
            // A berth whose stored status is building always gets the in-building prefab, whatever
            // berthType is passed in.
            instBerth = Instantiate(selector.SelectPrefabByType(local_berthclass.berthTypes.service_inBuilding), new Vector3(startBerthsPos + 11.36f * berthPos, -3.56f, 0f), Quaternion.identity);
        }
        else
        {
            // Berths sit 11.36 units apart from startBerthsPos, so position 2 lands at x = 0.2 +
            // 22.72 = 22.92.
            instBerth = Instantiate(selector.SelectPrefabByType(berthType), new Vector3(startBerthsPos + 11.36f * berthPos, -3.56f, 0f), Quaternion.identity);
        }

        foreach (Transform child in instBerth.GetComponentsInChildren<Transform>())
        {
            if (child.name == "main")
            {
                // Order is 100 plus the current berth count, so every rebuilt view draws above
                // those made while the list was shorter.
                child.GetComponent<tk2dSprite>().SortingOrder = 100 + dataClass.userBerths.Count;
            }
        }

        if (dataClass.userBerths[berthPos].GetBerthStatus() == local_berthclass.berthStatuses.closed)
        {
            // Uses the same 11.36 spacing as the berths, so the celebration sits above its berth;
            // at position 1 that is x = 11.56.
            GameObject cong = Instantiate(congratulation, 
            new Vector3(startBerthsPos + 11.36f * berthPos, -1.56f, 0f), Quaternion.identity);

            // Parented to the berth, so the celebration is destroyed together with it in
            // ChangeBerthView.
            cong.transform.parent = instBerth.transform;
        }

        // Add throws if a view already exists at this position, so the old one must be removed
        // first.
        berthViews.Add(berthPos, instBerth);
    }

    /// <summary>
    /// Changes given berth view
    /// </summary>
    public void ChangeBerthView(int berthPosition, local_berthclass.berthTypes berthType)
    {
        // The id is read before the view is rebuilt and handed to CreateBerthView, which does not
        // use it for placement.
        int berthID = dataObj.GetComponent<user_berths>().GetIdByPos(berthPosition);
        // Destroy takes effect at the end of the frame, but the dictionary entry is dropped at
        // once so the new view can take the key.
        Destroy(berthViews[berthPosition]);
        berthViews.Remove(berthPosition);
        CreateBerthView(berthID, berthType, berthPosition);
    }
    /// <summary>
    /// Shows preview of selected berth type
    /// </summary>
    public void ShowBerthPreview(int berthPosition,local_berthclass.berthTypes berthType)
    {
        Debug.Log("Rendering Preview");
        user_berths dataClass = dataObj.GetComponent<user_berths>();

        // The preview state goes on the last berth in the list regardless of berthPosition, and
        // must be set before the view is rebuilt.
        dataClass.userBerths[dataClass.userBerths.Count - 1].SetBerthState(local_berthclass.berthStatuses.preview);
        ChangeBerthView(berthPosition, berthType);

        // Tints the view keyed by the highest index, which equals the last berth only while keys
        // run 0..Count-1 without gaps.
        foreach (Transform child in berthViews[berthViews.Count - 1].GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.name == "main" || child.gameObject.name == "sub")
            {
                // Half alpha on main and sub sprites gives the semi-transparent preview.
                child.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1, .5f);
            }
        }
    }
    /// <summary>
    /// Changes given berth status
    /// </summary>
    public void ChangeBerthState(int berthPos,local_berthclass.berthStatuses state)
    {
        user_berths dataClass = dataObj.GetComponent<user_berths>();

        dataClass.userBerths[berthPos].SetBerthState(state);
    }
    /// <summary>
    /// Changes given berth type
    /// </summary>
    public void ChangeBerthType(int berthPos, local_berthclass.berthTypes type)
    {
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        //assign berth type
        dataClass.userBerths[berthPos].SetBerthType(type);
    }
    /// <summary>
    /// Changes last created berth status
    /// </summary>
    public void ChangeLastBerthState(local_berthclass.berthStatuses state)
    {
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        //assign last berth state
        dataClass.userBerths[dataClass.userBerths.Count - 1].SetBerthState(state);
    }
    /// <summary>
    /// Selects berth to build
    /// </summary>
    public void ChooseBerthToBuild(local_berthclass.berthTypes type,int berthPos)
    {
        // The type is stored first so later rebuilds of this berth use the chosen type.
        ChangeBerthType(berthPos, type);
        //instantiate preview
        ShowBerthPreview(berthPos, type);
    }
    /// <summary>
    /// Creates timer and setups berth
    /// </summary>
    public void StartBuildingVisual()
    {
        //get global data
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        // One entry of the chosen type is taken out of storage; nothing happens if it is absent.
        dataClass.userBerthsStorage.Remove(dataClass.userBerths[dataClass.userBerths.Count - 1].GetBerthType());
        Debug.Log("Starting building " + dataClass.userBerths[dataClass.userBerths.Count - 1].GetBerthType());
        //get time class
        control_time timeClass = timeObj.GetComponent<control_time>();
        //start counting timer
        timeClass.CreateGlobalTimer(user_timers.timersTypes.berthBuildingTimer, 4, dataClass.userBerths.Count - 1);
        //set last berth state to building
        ChangeLastBerthState(local_berthclass.berthStatuses.building);
        //change last berth visual
        ChangeBerthView(dataClass.userBerths.Count - 1, local_berthclass.berthTypes.service_inBuilding);
    }
    /// <summary>
    /// Spawn in berth
    /// </summary>
    public void FinishBuildingVisual(int berthPos)
    {
        // Status and view changes apply to the last berth, while berthPos is only used for the
        // popup.
        Debug.Log("Berth Is Now Ready " + berthPos);
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        //set last berth state to closed
        ChangeLastBerthState(local_berthclass.berthStatuses.closed);
        //change last berth visual
        ChangeBerthView(dataClass.userBerths.Count - 1, dataClass.userBerths[dataClass.userBerths.Count - 1].GetBerthType());
        transform.parent.GetComponentInChildren<gui_popupControl>()
        .RecreatePopup(berthPos);
    }
    /// <summary>
    /// Opens Berth
    /// </summary>
    public void OpenBerth(int berthPos)
    {
        Debug.Log("Berth is opened");
        // Balloons are launched before the state changes and a new plot is added.
        foreach (Transform child in berthViews[berthPos].GetComponentsInChildren<Transform>())
        {
            if(child.name == "env_baloon")
                child.GetComponent<baloon_fly>().startFly = true;
        }
        //change berth view to empty
        ChangeBerthState(berthPos, local_berthclass.berthStatuses.empty);
        AddBerth();
    }

    public void AddBerth()
    {
        user_berths dataClass = dataObj.GetComponent<user_berths>();
        //create new berths class with new options and data
        local_berthclass newBerth = new local_berthclass
        (dataClass.userBerths.Count, local_berthclass.berthStatuses.sale, local_berthclass.berthTypes.service_brokenForSale);
        //add new berth class to berths list
        dataClass.userBerths.Add(newBerth);
        // Passes the count as id but count - 1 as position, so the view sits right after the
        // previous berth.
        CreateBerthView(dataClass.userBerths.Count, dataClass.userBerths[dataClass.userBerths.Count - 1].GetBerthType(), dataClass.userBerths.Count - 1);
        // Opens the buy popup for the new plot; -1 is passed as the second argument.
        transform.parent.GetComponentInChildren<gui_popupControl>().CreatePopup(dataClass.userBerths.Count - 1, -1, gui_popupControl.popupTypes.createBerth);
    }
}
