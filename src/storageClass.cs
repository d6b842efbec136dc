/*
 * Keeps a cargo hold as a list of slots, each an element type with a count, against a capacity of
 * 48. Space queries sum the counts over all slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class storageClass : MonoBehaviour {

    public enum storageTypes
    {
        cargo,
        fishing,
        ppl,
    };

    storageTypes type;

    public int level;
    int capacity;

    public List<elementSlot> cargo = new List<elementSlot>();

    /// <summary>
    /// Sets level 1, capacity 48 and the cargo type. Nothing in this class changes type or capacity
    /// afterwards.
    /// </summary>
    public storageClass()
    {
        level = 1;
        capacity = 48;
        type = storageTypes.cargo;
    }

    /// <summary>
    /// The result is capacity minus the total count: slots of 10 and 5 give 48 - 15 = 33. AddCargo
    /// does not consult this, so the value can drop below zero.
    /// </summary>
    public int GetFreeSpace()
    {
        int tmp_space = 0;
        foreach (elementSlot now_element in cargo)
        {
            tmp_space += now_element.count;
        }

        return capacity - tmp_space;
    }

    public int GetCargoCount()
    {
        int tmp_space = 0;
        foreach (elementSlot now_element in cargo)
        {
            tmp_space += now_element.count;
        }

        return tmp_space;
    }


    /// <summary>
    /// Adds one unit to the slot of this type, or creates a slot with count 1 if none exists yet.
    /// </summary>
    public void AddCargo(elementClass.elementTypes type)
    {
            bool isFind = false;
            foreach (elementSlot now_element in cargo)
            {
                if (now_element.type == type)
                {
                    now_element.count++;
                    isFind = true;
                }
            }

            if (!isFind)
            {
                elementSlot tmpSlot = new elementSlot(type, 1);
                cargo.Add(tmpSlot);
            }
    }

    /// <summary>
    /// Takes one unit from the matching slot, and removes the slot once its count reaches zero. A
    /// type with no slot changes nothing. The index is removed after the loop because removing
    /// inside foreach would throw InvalidOperationException.
    /// </summary>
    public void RemoveCargo(elementClass.elementTypes type)
    {
        bool isRemove = false;
        elementSlot nowForRemoveElement = null;
        int i = -1, x = -1;
        foreach (elementSlot now_element in cargo)
        {
            i++;
            if (now_element.type == type)
            {
                now_element.count--;

                if (now_element.count == 0)
                {
                    isRemove = true;
                    nowForRemoveElement = now_element;
                    x = i;
                }
            }
        }

        if (isRemove == true)
        {
            if (x != -1)
            {
                cargo.RemoveAt(x);
            }
            else
            {
                Debug.LogError("No index to delete");
            }
        }
    }

    /// <summary>
    /// Calls AddCargo once per unit, so a count of zero or less adds nothing.
    /// </summary>
    public void AddCargoWithCount(elementClass.elementTypes type, int count)
    {
        for (int i = 0; i < count; i++)
        {
            AddCargo(type);
        }
    }

    public storageTypes GetStorageType()
    {
        return type;
    }

    public int GetCapacity()
    {
        return capacity;
    }

    /// <summary>
    /// Returns true only when a single slot of that type holds at least count units.
    /// </summary>
    public bool CheckForCargo(elementClass.elementTypes type, int count)
    {
        foreach (elementSlot now_element in cargo)
        {
            if (now_element.type == type && now_element.count >= count)
            {
                return true;
            }
        }

        return false;
    }
}
