/*
 * Holds passenger positions filled by ship type. ChangePplPos appends to ppl_pos and never clears
 * it, so calling it twice for the same type duplicates the entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ship_info : MonoBehaviour {

    public List<Vector3> ppl_pos = new List<Vector3>();

    public void ChangePplPos(int shipID)
    {
        switch (shipID)
        {
            // Type 2 gets three positions 1 unit apart, from x = 0 to 2; type 3 gets six positions
            // 0.5 apart, from 0 to 2.5.
            case 2:
                Vector3 tmp1 = new Vector3(0f, 0f, 0f);
                ppl_pos.Add(tmp1);
                Vector3 tmp2 = new Vector3(1f, 0f, 0f);
                ppl_pos.Add(tmp2);
                Vector3 tmp_3 = new Vector3(2f, 0f, 0f);
                ppl_pos.Add(tmp_3);
                break;

            case 3:
                Vector3 tmp_4 = new Vector3(0f, 0f, 0f);
                ppl_pos.Add(tmp_4);
                Vector3 tmp_5 = new Vector3(.5f, 0f, 0f);
                ppl_pos.Add(tmp_5);
                Vector3 tmp_6 = new Vector3(1f, 0f, 0f);
                ppl_pos.Add(tmp_6);
                Vector3 tmp_7 = new Vector3(1.5f, 0f, 0f);
                ppl_pos.Add(tmp_7);
                Vector3 tmp_8 = new Vector3(2f, 0f, 0f);
                ppl_pos.Add(tmp_8);
                Vector3 tmp_9 = new Vector3(2.5f, 0f, 0f);
                ppl_pos.Add(tmp_9);
                break;
            default:
                // Any other type only logs a warning and adds nothing.
                Debug.LogWarning("! ppl position set to default. shipID " + shipID);
                break;
        }
    }
	
}
