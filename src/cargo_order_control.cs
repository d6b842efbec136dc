/*
 * Holds one slot's cargo order as a flat list of item IDs, one entry per unit still owed. The
 * constructor, and later CreateNewUpgrdeModel, get an order from cargo_orders_generate and expand
 * it into that list. SetTmpCargo queues delivered items, and ChangeOrderStatusIsOver removes them.
 * Once nothing is left, it raises the upgrade level in controlScript.dict_upgradeLevels and builds
 * the next order.
 */
using UnityEngine;
using System.Collections.Generic;

public class cargo_order_control : MonoBehaviour {
    int slotID;
    int selectedOrder;
    int selectedOrder2 = -1;
    int selectedOrder3 = -1;

    cargo_orders_generate.Order currentOrder;

    int upgradeLevel;
    int totalCargoTypes;

    List<int> totalOrders = new List<int>();
    List<int> totalOrdersToDelete = new List<int>();

    public cargo_order_control(int tmp_slotID, int upgradeLevel)
    {
        slotID = tmp_slotID;
        cargo_orders_generate orderGen = GameObject.Find("storage").GetComponent<cargo_orders_generate>();
        currentOrder = orderGen.GenerateNewOrder(slotID, upgradeLevel);
        int tmp_totalCargo = 0;
        // Each of the 3 order slots with a count other than -1 counts as a cargo type and adds its
        // item once per unit. Counts 2, 1, -1 for items A, B give [A, A, B] and 2 types.
        for (int i = 0; i < 3; i++)
        {
            if(currentOrder.GetItemCount(i) != -1)
            {
                tmp_totalCargo++;
                for (int j = currentOrder.GetItemCount(i); j > 0; j--)
                {
                    totalOrders.Add((int)currentOrder.GetItem(i));
                }
            }
        }
        totalCargoTypes = tmp_totalCargo;
    }
    /// <summary>
    /// Adds to totalOrders without clearing it. It is called only from ChangeOrderStatusIsOver,
    /// once the list is empty.
    /// </summary>
    void CreateNewUpgrdeModel(int tmp_slotID, int upgradeLevel)
    {
        slotID = tmp_slotID;
        cargo_orders_generate orderGen = GameObject.Find("storage").GetComponent<cargo_orders_generate>();
        currentOrder = orderGen.GenerateNewOrder(slotID, upgradeLevel);
        int tmp_totalCargo = 0;
        for (int i = 0; i < 3; i++)
        {
            if (currentOrder.GetItemCount(i) != -1)
            {
                tmp_totalCargo++;
                for (int j = currentOrder.GetItemCount(i); j > 0; j--)
                {
                    totalOrders.Add((int)currentOrder.GetItem(i));
                }
            }
        }
        totalCargoTypes = tmp_totalCargo;
    }

    public void SetTmpCargo(int tmp_cargo)
    {
        totalOrdersToDelete.Add(tmp_cargo);
        Debug.LogWarning("new order to delete " + tmp_cargo);
    }
    public bool ChangeOrderStatusIsOver(int tmp_tripID)
    {    
        int count = totalOrdersToDelete.Count;
        Debug.LogWarning("saving world " + count);
        if (count > 0) Debug.LogWarning("totalOrdersToDelete world " + totalOrdersToDelete[0]);
        Debug.LogWarning("count " + totalOrders.Count);
        // List.Remove drops only the first match, so each queued entry cancels one unit. An item
        // that is not in the list is skipped.
        for (int i = 0; i < count; i++)
        {
            totalOrders.Remove(totalOrdersToDelete[i]);
        }
        // The queue is cleared on every call, so each delivery counts only once.
        totalOrdersToDelete.Clear();
        if (totalOrders.Count == 0)
        {
            controlScript lr = GameObject.Find("_Control").GetComponent<controlScript>();
            // The first completed order stores level 1 for the slot, and each later one adds 1.
            if (lr.dict_upgradeLevels.ContainsKey(slotID))
            {
                lr.dict_upgradeLevels[slotID]++;
            }
            else
            {
                lr.dict_upgradeLevels.Add(slotID, 1);
            }
            // The next order is generated for tmp_tripID, which also becomes slotID, at the level
            // just stored under the previous slotID.
            CreateNewUpgrdeModel(tmp_tripID, lr.dict_upgradeLevels[slotID]);
            return true;
        }
        else
        {
            return false;
        }
    }

    public int GetSlotID()
    {
        return slotID;
    }

    public int GetSelectedOrder()
    {
        return selectedOrder;
    }

    public int GetItemCount(int item)
    {
        GameObject tmp = GameObject.Find("storage");
        cargo_orders_generate data_str_order = tmp.GetComponent<cargo_orders_generate>();
        return data_str_order.GetCargoCount(selectedOrder, 0);
    }

    public int GetTmpItemCount(int slotNum)
    {
        int objectCount = 0;
        // Counts the units still owed of the item in order slot slotNum. For [A, A, B], slot 0
        // holding A gives 2.
        foreach(int cargo in totalOrders)
        {
            if(cargo == (int)currentOrder.item_id[slotNum])
            {
                objectCount++;
            }
        }
        return objectCount;
    }

    public int GetTotalCargoTypes()
    {
        return totalCargoTypes;
    }

    public string GetIemIcon(int item)
    {
        GameObject tmp = GameObject.Find("storage");
        storage_control data_str = tmp.GetComponent<storage_control>();
        return data_str.GetCargoIcon(currentOrder.GetItem(item));
    }

    /// <summary>
    /// Returns the live list, so any change the caller makes alters the remaining order.
    /// </summary>
    public List<int> GetTotalOrders()
    {
        return totalOrders;
    }
}
