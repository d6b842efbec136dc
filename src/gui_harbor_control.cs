/*
 * Shows the ship list for one berth and assigns the chosen ship to it. OpenHarbor stores the berth
 * number for the later SetShipInBerth call. That call passes the ship and berth ids to
 * ships_manager, then closes the window and restores the gui_manager priority and camera lock.
 */
using UnityEngine;

public class gui_harbor_control : MonoBehaviour {

    [SerializeField]
    private GameObject dataObj = null;
    [SerializeField]
    private GameObject harbor = null;
    private GameObject harborRender = null;
    private int berthID = 0;

    public void OpenHarbor(int berthID)
    {
        gui_manager guiControl = GetComponent<gui_manager>();
        guiControl.IncreasePriority();
        guiControl.BlockCamera(true);

        // Kept in a field because SetShipInBerth receives only the ship id.
        this.berthID = berthID;

        Vector3 from = guiControl.GetCameraPos() + new Vector3(-4.0f, 0.0f, 0.0f);
        harborRender = Instantiate(harbor, from, Quaternion.identity);

        harborRender.GetComponent<gui_harbor_scroll_control>().ShowShips(dataObj);

    }


    public void CloseHarbor()
    {
        gui_manager guiControl = GetComponent<gui_manager>();
        guiControl.DecreasePriority();
        guiControl.BlockCamera(false);
        Destroy(harborRender);
    }

    public void SetShipInBerth(int shipID) {
        Debug.Log("SetShipInBerth berth " + berthID + " ship " + shipID);
        transform.parent.GetComponentInChildren<ships_manager>().SetShipInBerth(shipID, berthID);
        CloseHarbor();
    }
}
