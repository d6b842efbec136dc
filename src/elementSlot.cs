/*
 * Pairs an element type with a count; the constructor sets both public fields.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class elementSlot : MonoBehaviour
{

    public elementClass.elementTypes type;
    public int count;

    public elementSlot(elementClass.elementTypes tmp_item, int tmp_count)
    {
        type = tmp_item;
        count = tmp_count;
    }

}
