/*
 * Keeps the player's transport order slots in user_transport filled from the templates in
 * allTransport. The current maximum slot count is split into quotas of free, coin and premium
 * slots. InitSlot adds one slot to the first group under its quota, choosing a random template
 * whose transport type is not already held. InitSlots refills up to the maximum and restarts the
 * refresh timer, and RefreshOrders first drops unused slots. The remaining methods move single
 * slots between timer, in-use and ready states for transport_control.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class transportslots_control : MonoBehaviour
{

    [SerializeField] private GameObject dataObj, timeObj;
    /// <summary>
    /// Per-group quotas, overwritten by SetSlotsDistribution; refreshTime is the duration passed to
    /// the refresh timer.
    /// </summary>
    private int freeSlots = 2, coinsSlots = 2, premiumSlots = 2, refreshTime = 30;

    private void CreateSlot(int slotNum)
    {
        UnityEngine.Debug.Log("Not used");
        UnityEngine.Debug.Break();

        user_transport ut = dataObj.GetComponent<user_transport>();
        if (ut.transportSlots.Count < ut.GetMaxTransportSlots())
        {
            transportSlot ts = new transportSlot(slotNum);
            ut.transportSlots.Add(ts);
        }
    }
    public void RemoveSlot()
    {

    }
    /// <summary>
    /// Each handled maximum splits into quotas that sum to it; for example, 7 gives 3 free, 2 coin
    /// and 2 premium. A maximum outside 3 to 10 leaves the previous quotas in place.
    /// </summary>
    public void SetSlotsDistribution()
    {
        user_transport ut = dataObj.GetComponent<user_transport>();
        int tmp = ut.GetMaxTransportSlots();

        if (tmp == 3) { freeSlots = 1; coinsSlots = 1; premiumSlots = 1; }
        else if (tmp == 4) { freeSlots = 2; coinsSlots = 1; premiumSlots = 1; }
        else if (tmp == 5) { freeSlots = 2; coinsSlots = 2; premiumSlots = 1; }
        else if (tmp == 6) { freeSlots = 2; coinsSlots = 2; premiumSlots = 2; }
        else if (tmp == 7) { freeSlots = 3; coinsSlots = 2; premiumSlots = 2; }
        else if (tmp == 8) { freeSlots = 3; coinsSlots = 3; premiumSlots = 2; }
        else if (tmp == 9) { freeSlots = 4; coinsSlots = 3; premiumSlots = 2; }
        else if (tmp == 10) { freeSlots = 4; coinsSlots = 4; premiumSlots = 2; }
    }

    public void InitSlot()
    {
        user_transport ut = dataObj.GetComponent<user_transport>();

        List<transportSlot> freeList = new List<transportSlot>();
        List<transportSlot> coinsList = new List<transportSlot>();
        List<transportSlot> premiumList = new List<transportSlot>();

        foreach (var item in ut.allTransport)
        {
            // free templates fill the free group and gold templates fill the coins group.
            if (item.GetSlotType() == transportSlot.slotTypes.free) { freeList.Add(item); }
            else if (item.GetSlotType() == transportSlot.slotTypes.gold) { coinsList.Add(item); }
            else if (item.GetSlotType() == transportSlot.slotTypes.premium) { premiumList.Add(item); }
            else UnityEngine.Debug.LogError("Unhandled exception " + item.GetSlotType().ToString());
        }

        int freeSlotsCount = 0, coinsSlotsCount = 0, premiumSlotsCount = 0;


        foreach (var item in ut.transportSlots)
        {
            if (item.GetSlotType() == transportSlot.slotTypes.free) { freeSlotsCount++; }
            else if (item.GetSlotType() == transportSlot.slotTypes.gold) { coinsSlotsCount++; }
            else if (item.GetSlotType() == transportSlot.slotTypes.premium) { premiumSlotsCount++; }
            else UnityEngine.Debug.LogError("Slot with wrong type " + item.GetSlotType().ToString());
        }

        // Fills at most one slot per call, checking groups in the order free, coins, premium. For
        // example, with quotas 2/2/1 and 2 free and 1 coin slot held, it adds a coin slot.
        if (freeSlotsCount < freeSlots) { ut.transportSlots.Add(GetRandomSlot(freeList)); }
        else if (coinsSlotsCount < coinsSlots) { ut.transportSlots.Add(GetRandomSlot(coinsList)); }
        else if (premiumSlotsCount < premiumSlots) { ut.transportSlots.Add(GetRandomSlot(premiumList)); }
        else { UnityEngine.Debug.LogError("Max slots is reached!"); }

    }

    public void InitSlots()
    {
        user_transport ut = dataObj.GetComponent<user_transport>();

        // Number of slots missing up to the maximum. Zero or less skips the loop; each InitSlot
        // call adds one slot.
        int transportSlotsCount = ut.GetMaxTransportSlots() - ut.transportSlots.Count;

        UnityEngine.Debug.Log("Refreshing 4 " + transportSlotsCount.ToString());

        for (int i = 0; i < transportSlotsCount; i++) { InitSlot(); }

        control_time ct = timeObj.GetComponent<control_time>();
        // Any existing refresh timer is removed first so that only one runs, then a new one is
        // started.
        if (ct.CheckTimerByType(user_timers.timersTypes.refreshTransportOrders)) { ct.RemoveTimersByType(user_timers.timersTypes.refreshTransportOrders); }
        ct.CreateGlobalTimer(user_timers.timersTypes.refreshTransportOrders, refreshTime, -1);

    }

    /// <summary>
    /// Draws random templates from tmpList until one has a transport type that no current slot
    /// uses, so added slots do not repeat a type. tmpList must not be empty. The chosen template is
    /// copied and removed from tmpList. After 1001 rejected draws it logs an error and returns
    /// null, and InitSlot then adds that null.
    /// </summary>
    private transportSlot GetRandomSlot(List<transportSlot> tmpList)
    {
        user_transport ut = dataObj.GetComponent<user_transport>();

        int tryCount = 0, rndNum = -1;

        bool success = false;
        do
        {
            rndNum = UnityEngine.Random.Range(0, tmpList.Count);
            transportSlot tempSlot = tmpList[rndNum];
            bool isSlotUsed = false;

            foreach (var item in ut.transportSlots) { if (tempSlot.GetTransportType() == item.GetTransportType()) { isSlotUsed = true; } }

            if (!isSlotUsed)
            {
                transportSlot newSlot = new transportSlot(tempSlot);
                tmpList.RemoveAt(rndNum);
                success = true;
                return newSlot;
            }
            else
            {
                if (tryCount < 1000) { tryCount++; }
                else { UnityEngine.Debug.LogError("Something wrong"); success = true; }
            }
        }
        while (!success);
        UnityEngine.Debug.LogError("Unexpected result");
        return null;
    }

    /// <summary>
    /// Starts a transportTimer with the slot's default seconds for each slot with this id, and
    /// stores the timer id on the slot so that StopTimer can match it later.
    /// </summary>
    public void StartTimer(int slotID)
    {
        user_transport ut = dataObj.GetComponent<user_transport>();
        foreach (var tmpSlot in ut.transportSlots)
        {
            if (tmpSlot.GetID() == slotID)
            {
                int tmpID = timeObj.GetComponent<control_time>().CreateGlobalTimer(user_timers.timersTypes.transportTimer, tmpSlot.GetDefaultSec(), -1);
                tmpSlot.SetTimer(tmpID);
            }
        }
    }

    /// <summary>
    /// Marks ready every slot whose stored timer id matches; i follows the foreach position so it
    /// indexes the same slot.
    /// </summary>
    public void StopTimer(int timerID)
    {
        user_transport ut = dataObj.GetComponent<user_transport>();
        int i = 0;

        foreach (var tmpSlot in ut.transportSlots)
        {
            if (tmpSlot.GetTimer() == timerID) { ut.transportSlots[i].SetReady(); }
            i++;
        }
    }

    public transportSlot GetSlotByID(int id)
    {
        user_transport ut = dataObj.GetComponent<user_transport>();
        foreach (var item in ut.transportSlots) { if (item.GetID() == id) { return item; } }
        UnityEngine.Debug.LogError("No Slot with ID");
        return null;
    }

    /// <summary>
    /// Removes only the first slot in the inUse state; with none, the list is unchanged.
    /// </summary>
    public void RemoveActiveSlot()
    {
        user_transport ut = dataObj.GetComponent<user_transport>();
        int targetSlot = -1;
        for (int i = 0; i < ut.transportSlots.Count; i++) { if (ut.transportSlots[i].GetSlotStatus() == transportSlot.slotStatus.inUse) { targetSlot = i; break; } }
        if (targetSlot != -1) { ut.transportSlots.RemoveAt(targetSlot); }
    }

    /// <summary>
    /// A vehicle returning with people aboard puts the first in-use slot of its transport type back
    /// to ready with that remaining count. A count of zero is logged but still applied.
    /// </summary>
    public void ReActivateSlot(int pplLeftOnVehicle, vehicleClass.transportTypes vehicleType)
    {
        if (pplLeftOnVehicle == 0) { UnityEngine.Debug.LogError("Reactivating empty transport"); }

        user_transport ut = dataObj.GetComponent<user_transport>();
        foreach (var item in ut.transportSlots)
        {
            if (item.GetSlotStatus() == transportSlot.slotStatus.inUse && item.GetTransportType() == vehicleType)
            {
                item.SetSlotStatus(transportSlot.slotStatus.ready);
                item.SetPplCount(pplLeftOnVehicle);
                break;
            }
        }
    }

    /// <summary>
    /// Unused slots are dropped before InitSlots refills up to the maximum and restarts the refresh
    /// timer. The orders window is rebuilt only if it is open.
    /// </summary>
    public void RefreshOrders()
    {
        UnityEngine.Debug.Log("Refresh Transport Slots");
        user_transport tU = dataObj.GetComponent<user_transport>();
        tU.RemoveUnusedSlots();
        InitSlots();

        if (transform.parent.GetComponentInChildren<Gui_transport_control>().IsTransportOrdersOpened()) { transform.parent.GetComponentInChildren<Gui_transport_control>().RecreateTransportOrders(); }

    }

    public void UpdateOrderTimer() { UnityEngine.Debug.Log("Trying to refresh TS"); RefreshOrders(); }

    /// <summary>
    /// The maximum is raised and quotas recomputed before InitSlot, so the new slot falls under a
    /// raised quota. For example, going from 6 to 7 raises the free quota from 2 to 3.
    /// </summary>
    public void AddNewSlot()
    {
        user_transport ut = dataObj.GetComponent<user_transport>();
        ut.IncreaseMaxTransportSlots();
        SetSlotsDistribution();
        InitSlot();
    }

}
