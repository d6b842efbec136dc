/*
 * Sets tk2d sorting orders on a vehicle's named parts so they draw in a fixed stack. From the
 * bottom up: shadow 4998, driver 4999, body 5000, and wheel, wheel2 and win at 5001.
 */
using UnityEngine;

public class vehicle_view_control : MonoBehaviour {

    
    public void SetSortingOrder()
    {
        // GetComponentInChildren returns this object's own Transform, and enumerating a Transform
        // yields its direct children, so only first-level parts are matched by name.
        foreach (Transform transform in this.GetComponentInChildren<Transform>())
        {
            if (transform.name == "body")
            {
                var tmp_spr = transform.GetComponent<tk2dSprite>();
                tmp_spr.SortingOrder = 5000;
            }
            
            else if(transform.name == "driver")
            {
                var tmp_spr = transform.GetComponent<tk2dSprite>();
                tmp_spr.SortingOrder = 4999;
            }

            else if(transform.name == "wheel")
            {
                var tmp_spr = transform.GetComponent<tk2dSprite>();
                tmp_spr.SortingOrder = 5001;
            }


            else if (transform.name == "wheel2")
            {
                var tmp_spr = transform.GetComponent<tk2dSprite>();
                tmp_spr.SortingOrder = 5001;
            }

            else if (transform.name == "win")
            {
                var tmp_spr = transform.GetComponent<tk2dSprite>();
                tmp_spr.SortingOrder = 5001;
            }

            else if (transform.name == "shadow")
            {
                var tmp_spr = transform.GetComponent<tk2dSprite>();
                tmp_spr.SortingOrder = 4998;
            }
        }
    }
}
