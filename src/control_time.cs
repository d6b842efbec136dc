using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Harbor timer controller over the user_timers data on dataObj. A timer's start_time holds the
/// moment it ends, and its value is the seconds left until then. The older rig uses fixed ids:
/// 200 berth building, 300 + berth index sailing, 400 ship delivery, 500 + i oil refills (500 ends
/// first), 700 free chest. Typed timers of the newer rig take the first free id.
/// Every frame the timers that have run out are handed to the handler that waits for them and removed.
/// </summary>
public class control_time : MonoBehaviour
{
    [SerializeField] private GameObject dataObj;
    /// <summary>
    /// Seconds one oil refill takes; each refill gives back the 5 oil a sailing costs.
    /// </summary>
    [SerializeField] private int energySeconds = 60;
    private int energyOil = 5;
    /// <summary>
    /// Speed-up price of the older rig: seconds left / skipCoef gems.
    /// </summary>
    [SerializeField] private int skipCoef = 10;

    void Update()
    {
        user_timers uT = dataObj.GetComponent<user_timers>();
        MoveCreated(uT);

        List<user_timers.GlobalTimer> ended = uT.userTimers.FindAll(t => t.start_time <= DateTime.Now);
        bool oilEnded = false;
        foreach (user_timers.GlobalTimer t in ended)
        {
            // A handler of an earlier timer may have removed this one already.
            if (!uT.userTimers.Contains(t))
                continue;
            // The handler runs while the timer still exists, so a handler that removes it itself
            // (TripsControl.StopTrip, transportslots_control.InitSlots) finds it.
            FinishTimer(t);
            uT.userTimers.Remove(t);
            if (t.timerType == user_timers.timersTypes.oilTimer)
                oilEnded = true;
        }
        if (oilEnded)
            RenumberEnergyTimers(uT);
    }

    private void FinishTimer(user_timers.GlobalTimer t)
    {
        Debug.Log("Timer " + t.id + " " + t.timerType + " is over");
        switch (t.timerType)
        {
            case user_timers.timersTypes.tripTimer:
                transform.parent.GetComponentInChildren<ship_status_control>().ChangeState(shipClass.shipStates.returningWaiting, t.param);
                break;
            case user_timers.timersTypes.berthBuildingTimer:
                transform.parent.GetComponentInChildren<berths_control>().FinishBuildingVisual(t.param);
                break;
            case user_timers.timersTypes.craftingTimer:
                transform.parent.GetComponentInChildren<crafting_control>().FinishCrafting(t.param);
                break;
            case user_timers.timersTypes.transportTimer:
                transform.parent.GetComponentInChildren<transportslots_control>().StopTimer(t.id);
                break;
            case user_timers.timersTypes.refreshTransportOrders:
                transform.parent.GetComponentInChildren<transportslots_control>().UpdateOrderTimer();
                break;
            case user_timers.timersTypes.berthTimer:
                // The sailing is over: berth_control turns the flag into the return trip.
                GameObject.Find("_Control").GetComponent<controlScript>().list_berths[t.id - 300].collectReward = true;
                break;
            case user_timers.timersTypes.oilTimer:
                GameObject.Find("_Control").GetComponent<controlScript>().AddOil(energyOil);
                break;
            default:
                if (t.id == 200)
                {
                    GameObject.Find("berth_building(Clone)").GetComponent<berth_building>().FinishBuilding();
                }
                // 400 (ship delivery) and 700 (free chest) have no handler waiting for them.
                break;
        }
    }

    /// <summary>
    /// Fixed-id timer of the older rig; a timer that has the id already is replaced.
    /// </summary>
    public void CreateGlobalTimer(int id, int seconds)
    {
        RemoveTimerByID(id);
        user_timers.timersTypes type = user_timers.timersTypes.unassigned;
        if (id >= 300 && id < 400)
            type = user_timers.timersTypes.berthTimer;
        AddTimer(id, seconds, type, -1);
    }

    /// <summary>
    /// Typed timer; returns its new id.
    /// </summary>
    public int CreateGlobalTimer(user_timers.timersTypes type, int seconds, int param)
    {
        int id = dataObj.GetComponent<user_timers>().GetFreeID();
        AddTimer(id, seconds, type, param);
        return id;
    }

    private void AddTimer(int id, int seconds, user_timers.timersTypes type, int param)
    {
        user_timers uT = dataObj.GetComponent<user_timers>();
        uT.CreateTimer(id, DateTime.Now.AddSeconds(seconds), type, param);
        // Moved across at once, so the lookups and the next GetFreeID see it.
        MoveCreated(uT);
    }

    private void MoveCreated(user_timers uT)
    {
        uT.userTimers.AddRange(uT.timersToCreate);
        uT.timersToCreate.Clear();
    }

    public int GetTimerValue(int id)
    {
        return dataObj.GetComponent<user_timers>().GetTimerValue(id);
    }

    public bool isTimerExist(int id)
    {
        return dataObj.GetComponent<user_timers>().IsTimerExistByID(id);
    }

    public bool CheckTimerByType(user_timers.timersTypes type)
    {
        return dataObj.GetComponent<user_timers>().IsTimerExistByType(type);
    }

    public void RemoveTimerByID(int id)
    {
        dataObj.GetComponent<user_timers>().userTimers.RemoveAll(t => t.id == id);
    }

    public void RemoveTimersByType(user_timers.timersTypes type)
    {
        dataObj.GetComponent<user_timers>().userTimers.RemoveAll(t => t.timerType == type);
    }

    public void RemoveTimer(user_timers.GlobalTimer timer)
    {
        dataObj.GetComponent<user_timers>().userTimers.Remove(timer);
    }

    /// <summary>
    /// One oil refill, id 500 + the number already running.
    /// </summary>
    public void CreateEnergyTimer()
    {
        AddTimer(500 + GetEnergyCount(), energySeconds, user_timers.timersTypes.oilTimer, -1);
    }

    public int GetEnergyCount()
    {
        return dataObj.GetComponent<user_timers>().userTimers.FindAll(t => t.timerType == user_timers.timersTypes.oilTimer).Count;
    }

    public void EraseEnergyCount()
    {
        RemoveTimersByType(user_timers.timersTypes.oilTimer);
    }

    /// <summary>
    /// After refills end, the ones left take ids 500, 501, ... again in the order they end.
    /// </summary>
    private void RenumberEnergyTimers(user_timers uT)
    {
        List<user_timers.GlobalTimer> oil = uT.userTimers.FindAll(t => t.timerType == user_timers.timersTypes.oilTimer);
        oil.Sort((a, b) => a.start_time.CompareTo(b.start_time));
        uT.userTimers.RemoveAll(t => t.timerType == user_timers.timersTypes.oilTimer);
        for (int i = 0; i < oil.Count; i++)
            uT.userTimers.Add(new user_timers.GlobalTimer(500 + i, oil[i].start_time, user_timers.timersTypes.oilTimer, oil[i].param));
    }

    /// <summary>
    /// Seconds left on the berth building timer 200.
    /// </summary>
    public int GetBuildingSeconds()
    {
        return GetTimerValue(200);
    }

    public int GetSkipCoef()
    {
        return skipCoef;
    }
}
