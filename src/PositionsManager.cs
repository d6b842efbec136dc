/*
 * Builds path objects for field slots. GetWay finds the slot's anchor in the team hierarchy by
 * name and picks a route prefab for the slot and index. It then instantiates that prefab at the
 * anchor and strips the clone suffix from its name. PathList.UpdatePaths calls it to replace a
 * user path.
 */
using UnityEngine;

public class PositionsManager : MonoBehaviour
{
    [SerializeField]
    private Transform enemyOut;
    [SerializeField]
    private GameObject defaultWay;
    [SerializeField]
    private GameObject atk0_00, atk0_01, atk0_02, atk1_00, mid0_00, mid1_00, mid2_00, mid3_00, def0_00, def1_00, def2_00, def3_00, gk0_00;
    [SerializeField]
    private Transform team;

    /// <summary>
    /// These declare the route choices per slot; GetWay itself takes a plain int index.
    /// </summary>
    public enum attackPos0 { pos_01, pos_02, pos_03 };
    public enum attackPos1 { pos_01, pos_02, pos_03 };
    public enum mid0All { pos_01 };
    public enum mid1All { pos_01 };
    public enum mid2All { pos_01 };
    public enum mid3All { pos_01 };
    public enum def0All { pos_01, pos_02 };
    public enum def1All { pos_01, pos_02 };
    public enum def2All { pos_01, pos_02 };
    public enum def3All { pos_01, pos_02 };
    public enum gkAll { pos_01, pos_02 };

   public GameObject GetWay(string position, int index)
    {       
        GameObject tmp = null;
        Vector3 pos = Vector3.zero;
        // The search includes team itself and keeps the last match; with no match the route is
        // placed at the world origin.
        foreach (Transform t in team.GetComponentsInChildren<Transform>())
        {
            if (t.name == position)
            {
                pos = t.position;
            }
        }
        GameObject target = null;
        // GetWay("atk0", 2) yields atk0_02, while a slot name not listed here, such as "atk2",
        // takes the final else.
        if (position == "atk0")
        {
            // Only index 0, plus indices 1 and 2 for atk0, is mapped; any other index falls back
            // to the default route.
            if (index == 0)
            {
                target = atk0_00;
            }
            if (index == 1)
            {
                target = atk0_01;
            }
            if (index == 2)
            {
                target = atk0_02;
            }
        } else if (position == "atk1")
        {
            if (index == 0)
            {
                target = atk1_00;
            }
        } else if (position == "mid0")
        {
            if (index == 0)
            {
                target = mid0_00;
            }
        }
        else if (position == "mid1")
        {
            if (index == 0)
            {
                target = mid1_00;
            }
        }
        else if (position == "mid2")
        {
            if (index == 0)
            {
                target = mid2_00;
            }
        }
        else if (position == "mid3")
        {
            if (index == 0)
            {
                target = mid3_00;
            }
        }
        else if (position == "def0")
        {
            if (index == 0)
            {
                target = def0_00;
            }
        }
        else if (position == "def1")
        {
            if (index == 0)
            {
                target = def1_00;
            }
        }
        else if (position == "def2")
        {
            if (index == 0)
            {
                target = def2_00;
            }
        }
        else if (position == "def3")
        {
            if (index == 0)
            {
                target = def3_00;
            }
        }
        else if (position == "gk0")
        {
            if (index == 0)
            {
                target = gk0_00;
            }
        } else
        {
            target = defaultWay;
        }
        // Also catches a mapped prefab field left unassigned in the inspector.
        if (target == null)
        {
            target = defaultWay;
        }
        tmp = Instantiate(target, pos, Quaternion.identity);
        // Instantiate appends (Clone) to the prefab's name; removing it gives the instance the
        // prefab's own name.
        tmp.name = tmp.name.Replace("(Clone)", string.Empty);
        return tmp;        
    }
}
