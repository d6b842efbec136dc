/*
 * Turns a ship ID into one of the assigned prefabs and instantiates it, optionally putting its
 * ship_control into a gold or passenger state. Every Create method goes through CreateShip, which
 * goes through GetPrefabByID, so that ID mapping decides what appears.
 */
using UnityEngine;

public class ship_basic_selector : MonoBehaviour {

    public GameObject ship01;
    public GameObject ship04;
    public GameObject ship05;
    public GameObject ship06;
    public GameObject ship07;
    public GameObject ship08;
    public GameObject ship09;
    public GameObject ship10;
    public GameObject ship12;
    public GameObject ship16;
    public GameObject ship17;
    public GameObject ship19;
    public GameObject ship21;
    public GameObject ship26;

    public GameObject ship01back;
    public GameObject ship04back;
    public GameObject ship05back;
    public GameObject ship06back;
    public GameObject ship08back;
    public GameObject ship10back;
    public GameObject ship12back;
    public GameObject ship19back;
    public GameObject ship21back;

    public GameObject CreateShip(Vector3 pos, int id, bool reversed)
    {
        // The ship is spawned at pos with identity rotation and returned without a parent;
        // CreateShipWithPeople parents it afterwards.
        GameObject tmpShip = Instantiate(GetPrefabByID(id, reversed), pos, Quaternion.identity) as GameObject;

        return tmpShip;
    }

    public GameObject CreateShipWithCargo(Vector3 pos, int id, bool reversed, storage_control.cargoTypes tmp_type)
    {
        Debug.LogError("NO CODE");

        GameObject tmpShip = CreateShip(pos, id, reversed);
        ship_control tmpShipControl = tmpShip.GetComponent<ship_control>();


        return tmpShip;
    }

    public GameObject CreateShipWithGold(Vector3 pos, int id, bool reversed)
    {
        Debug.LogWarning("AHAHAHA");
        GameObject tmpShip = CreateShip(pos, id, reversed);

        ship_control tmpShipControl = tmpShip.GetComponent<ship_control>();
        tmpShipControl.ShowGoldOnShip(true);

        return tmpShip;
    }

    public GameObject CreateShipWithPeople(Vector3 pos, int id, bool reversed, Transform tmp_parent, int tmp_berthID)
    {
        GameObject tmpShip = CreateShip(pos, id, reversed);
        // The parent and berth ID are set before ShowPeople runs. ShowPeople looks up the berth by
        // shipBerthID and, when that berth has buffered people, searches the parent's children for
        // them.
        tmpShip.transform.parent = tmp_parent;
        ship_control tmpShipControl = tmpShip.GetComponent<ship_control>();
        tmpShipControl.shipBerthID = tmp_berthID;

        tmpShipControl.ShowPeople();
        tmpShipControl.ShowGoldOnShip(false);
        return tmpShip;
    }


    /// <summary>
    /// Maps a ship ID to its prefab and picks the back-facing variant when reversed is true and one
    /// exists. IDs 5, 7, 9, 12, 16, 17 and 26 have no back variant, so reversed is ignored for
    /// them: GetPrefabByID(4, true) gives ship04back, but GetPrefabByID(5, true) gives ship05.
    /// </summary>
    public GameObject GetPrefabByID(int id, bool reversed)
    {
        switch (id)
        {
            case 0:
                if (reversed) return ship01back;
                else return ship01;
            case 4:
                if (reversed) return ship04back;
                else return ship04;
            case 5:
                return ship05;
            case 6:
                if (reversed) return ship06back;
                else return ship06;
            case 7:
                return ship07;
            case 8:
                if (reversed) return ship08back;
                else return ship08;
            case 10:
                if (reversed) return ship10back;
                else return ship10;
            case 12:
                return ship12;
            case 16:
                return ship16;
            case 17:
                return ship17;
            case 19:
                if (reversed) return ship19back;
                else return ship19;
            case 9:
                return ship09;
            case 21:
                if (reversed) return ship21back;
                else return ship21;
            case 26:
                return ship26;
            default:
                // Any other ID is logged and falls back to the forward ship01 prefab, whatever
                // reversed is.
                Debug.LogError("WRONG SHIP ID" + id);
                return ship01;
        }
    }
    
}
