/*
 * Keeps a list of ship part ids that AddShipPart appends to, and starts a global timer through
 * control_time.
 */
using System.Collections.Generic;
using UnityEngine;

public class workshop_control : MonoBehaviour
{
    System.Collections.Generic.List<int> list_ships_parts = new System.Collections.Generic.List<int>();

    // Start is called before the first frame update
    void Start()
    {
       
    }

    void OpenChest(int tmp_type)
    {
      
    }

    void AddShipPart(int tmp_ship_id)
    {
        list_ships_parts.Add(tmp_ship_id);
    }

    void StartFreeChestTimer()
    {
        // Needs an active object named _Control that has a control_time component, or this line
        // throws.
        control_time tmr = GameObject.Find("_Control").GetComponent<control_time>();
        tmr.CreateGlobalTimer(700, 60);
    }
}
