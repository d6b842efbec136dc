/*
 * Declares the statuses a slot can be in and holds no state.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class global_slotsclass : MonoBehaviour
{

    public enum slotstatuses { canBuild, building, needToOpen,empty, shipStay,shipsintrip }


}
