/*
 * Holds one berth's type, status and ids, with getters and setters for type and status and a
 * setter for its view object.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class local_berthclass : MonoBehaviour
{

    public enum berthStatuses { empty, hasShip, closed, unselected, preview, sale,building }
    public enum berthTypes { wooden, stone, blueStone, japan, service_preparingBuilding, service_brokenForSale, service_inBuilding }

    berthTypes berthType;
    private berthStatuses berthStatus;
    private int id;
    public int templateID;
    public int uniqueID;
    private int upgradeLevel;
    private GameObject view;

    public local_berthclass(int tmp_uniqueID, berthStatuses status, berthTypes type)
    {
        uniqueID = tmp_uniqueID;
        berthStatus = status;
        berthType = type;
        // id copies the unique id, so GetID returns the same value. templateID is not set here and
        // keeps its default unless it is assigned through the public field.
        id = tmp_uniqueID;
    }

    public berthTypes GetBerthType() { return berthType; }
    public berthStatuses GetBerthStatus() { return berthStatus; }
    public void SetBerthState(berthStatuses status) { berthStatus = status; }
    public void SetBerthType(berthTypes type) { berthType = type; }
    public int GetID() { return id; }
    public void SetView(GameObject tmpView) { view = tmpView; }
}
