/*
 * Opens and closes the berth GUI windows and relays the player's choices to berths_control.
 * Opening a window blocks the camera and raises the gui_manager priority, and closing undoes both,
 * so opens and closes must pair up. The build dialog wires its child buttons by name to call back
 * into this object and fills in costs from user_berths. The select dialog hands dataObj and this
 * object to gui_berth_scroll_control. After a purchase or selection, gui_popupControl recreates
 * the popup for the last berth.
 */
using UnityEngine;

public class gui_berths_control : MonoBehaviour
{
    //Объект со всеми данными
    [SerializeField]
    private GameObject dataObj;

    [SerializeField]
    private GameObject buildBerthWindow;

    [SerializeField]
    private GameObject selectBerthWindow;

    /// <summary>
    /// Each field holds one open window of its kind; closing destroys only the most recently opened
    /// one.
    /// </summary>
    GameObject buildBerthRender;
    GameObject selectBerthRender;

    public void OpenBerthMenu()
    {
        Debug.Log("Switching berth");
        berths_control tmp_berths = transform.parent.GetComponentInChildren<berths_control>();
        
        gui_manager tmp_manager = gameObject.GetComponent<gui_manager>();
        // The berth under the camera, taken from camera_params, is switched to the wooden type
        // before the selection dialog opens.
        tmp_berths.ChangeBerthView(tmp_manager.camera.GetComponent<camera_params>().GetCurBerth(), local_berthclass.berthTypes.wooden);
        SelectBerthDialog(0);
    }

    public void OpenBerthDialog(int berthPos)
    {
        Debug.Log("Open berth");
        gui_manager tmp_manager = gameObject.GetComponent<gui_manager>();

        tmp_manager.BlockCamera(true);
        tmp_manager.IncreasePriority();

        buildBerthRender = Instantiate(buildBerthWindow, tmp_manager.GetCameraPos(), Quaternion.identity) as GameObject;
        
        // Children are matched by name, so the window prefab must use the names "build", "close",
        // "repCount" and "goldCount".
        Transform[] childs = buildBerthRender.GetComponentsInChildren<Transform>();

        foreach (Transform child in childs)
        {
            if (child.name == "build")
            {
                // At a reputation of exactly 100, the build button is dimmed to half alpha and its
                // collider disabled; its message is still wired below.
                if (dataObj.GetComponent<user_resources>().reputation == 100)
                {
                    tk2dSprite lColor = child.GetComponent<tk2dSprite>();
                    lColor.color = new Color(1,1,1,0.5f);
                    child.GetComponent<BoxCollider>().enabled = false;
                }
                tk2dButtonParam tmpObj = child.GetComponent<tk2dButtonParam>();
                tmpObj.targetObject = gameObject;
                tmpObj.messageName = "BuyBerth";
            }

            if (child.name == "close")
            {

                tk2dButtonParam tmpObj = child.GetComponent<tk2dButtonParam>();
                tmpObj.targetObject = gameObject;
                tmpObj.messageName = "CloseBerthDialog";
            }
            if (child.name == "repCount")
            {
                tk2dTextMesh rowText = child.GetComponent<tk2dTextMesh>();
                // berthPos picks which berth's access cost is shown. Reputation and gold each come
                // from their own GetBerthAccessValue call.
                rowText.text = dataObj.GetComponent<user_berths>().GetBerthAccessValue(berthPos, user_resources.resTypes.reputation).ToString();
            }
            if (child.name == "goldCount")
            {
                tk2dTextMesh rowText = child.GetComponent<tk2dTextMesh>();
                rowText.text = dataObj.GetComponent<user_berths>().GetBerthAccessValue(berthPos, user_resources.resTypes.gold).ToString();
            }
        }
        
    }

    public void CloseBerthDialog()
    {
        gui_manager tmp_manager = gameObject.GetComponent<gui_manager>();

        tmp_manager.BlockCamera(false);
        tmp_manager.DecreasePriority();

        Destroy(buildBerthRender);
    }

    public void BuyBerth()
    {
        Debug.Log("Buy berth");
        berths_control tmp_berths = transform.parent.GetComponentInChildren<berths_control>();
        if (tmp_berths.BuyBerth())
        {

            gui_popupControl tmp_popupControl = gameObject.GetComponent<gui_popupControl>();
            // Count - 1 is the index of the last berth in userBerths; with 3 berths, popup 2 is
            // recreated.
            tmp_popupControl.RecreatePopup(dataObj.GetComponent<user_berths>().userBerths.Count-1);
            
        }

        // The dialog closes whether or not the purchase succeeded.
        CloseBerthDialog();
    }

    public void SelectBerthDialog(int berthPos)
    {

        gui_manager tmp_manager = gameObject.GetComponent<gui_manager>();

        tmp_manager.BlockCamera(true);
        tmp_manager.IncreasePriority();

        Vector3 tmp_pos = tmp_manager.GetCameraPos();
        tmp_pos.z = 0;
        // The window is placed 4.2 units left of the camera with z zeroed; the build dialog uses
        // the raw camera position instead.
        tmp_pos.x -= 4.2f;

        selectBerthRender = Instantiate(selectBerthWindow, tmp_pos, Quaternion.identity) as GameObject;
        gui_berth_scroll_control tmp_scrollControl = selectBerthRender.GetComponent<gui_berth_scroll_control>();
        
        tmp_scrollControl.ShowBerths(dataObj, gameObject);
    }
    
    public void CloseSelectBerth()
    {
        gui_manager tmp_manager = gameObject.GetComponent<gui_manager>();

        tmp_manager.BlockCamera(false);
        tmp_manager.DecreasePriority();
        
        Destroy(selectBerthRender);
    }

    /// <summary>
    /// The int is cast straight to local_berthclass.berthTypes, so it must match that enum's
    /// values. The select window closes before the choice is applied to the last berth.
    /// </summary>
    public void ChooseBerth(int type)
    {
        Debug.Log("GUI: Preview");
        CloseSelectBerth();
        berths_control tmp_berths = transform.parent.GetComponentInChildren<berths_control>();
        local_berthclass.berthTypes tmp_type = (local_berthclass.berthTypes)type;
        tmp_berths.ChooseBerthToBuild(tmp_type, dataObj.GetComponent<user_berths>().userBerths.Count - 1);
        gameObject.GetComponent<gui_popupControl>().RecreatePopup(dataObj.GetComponent<user_berths>().userBerths.Count - 1);
    }
}
