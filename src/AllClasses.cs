/*
 * Defines data holders for orders, ships, transport slots, trips, berths, resources and timers,
 * plus per-user registries that keep them in public lists and find entries by linear scans over
 * id, berth, type or state. The registries refer to each other through plain ids rather than
 * references: a ship carries its berthID, a trip record carries shipID and tripID, and a trip
 * timer's param holds a ship id. A failed lookup writes to Debug.LogError and returns a fallback
 * such as null, -1, 0 or a default struct, so callers must check what comes back. Timers arrive in
 * two steps: CreateTimer only queues them in timersToCreate, while every timer lookup reads
 * userTimers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

#region ORDER CLASS SHIT
public class orderClass : MonoBehaviour
{
    private int level;
    private int id;
    List<elementSlot> order = new List<elementSlot>();

    public enum orderTypes
    {
        casual,
        special
    }
}

public class orderListClass : MonoBehaviour
{
    private int id;
    public Dictionary<int, orderClass> orders = new Dictionary<int, orderClass>();

    /// <summary>
    /// Stores the id; for id 0 it also builds an orderClass, but that object is held only in a
    /// local and is not added to orders.
    /// </summary>
    public orderListClass(int id)
    {
        this.id = id;
        if (id == 0) // for test
        {
            orderClass tmpOrder = new orderClass();
        }
    }
}
#endregion

#region SHIPS

public class shipClass : MonoBehaviour
{
    private shipWorkplaces shipWorkplace;
    public shipRarities rarity;
    private int capacity;
    public shipTypes shipType;
    private int uniqueID_data;
    private int templateIDData;
    private int berthID_data;
    private int condition;
    private shipStates currentStateValue;


    public enum shipRarities
    {
        casual,
        rare,
        epic
    }

    public enum shipStates
    {
        inHarbor,
        inBerth,
        backBerth,
        inTrip,
        initTrip,
        preparingTrip,
        movingForward,
        loading,
        acceptTripWaiting,
        returningWaiting,
        returning,
        inReward,
        finishingReward
    }
    public enum shipWorkplaces
    {
        people,
        cargo,
        fishing,
        unassigned
    }

    public enum shipTypes
    {
        casual_05_river,
        casual_08_galera,
        casual_04_test
    }

    public string name;
    public string icon;
    public List<elementSlot> slotsOnShips = new List<elementSlot>();
    public List<elementSlot> slotsReserved = new List<elementSlot>();


    /// <summary>
    /// Builds a ship from a preset chosen by tmpType; whatever the type, the template id is set to
    /// 8, condition starts at 100 and the state starts as inHarbor. An enum value outside the three
    /// handled cases leaves icon, name, capacity, rarity and workplace at their defaults.
    /// </summary>
    public shipClass(int uID, shipTypes tmpType, int tmp_berthID)
    {
        uniqueID_data = uID;
        templateID = 8;
        condition = 100;
        berthID = tmp_berthID;
        currentState = shipStates.inHarbor;
        switch (tmpType)
        {
            case shipTypes.casual_05_river:
                icon = "05base_ico";
                name = "River boat";
                rarity = shipRarities.casual;
                // maxSlots writes the capacity field, so GetShipCapacity and maxSlots always
                // report the same number.
                maxSlots = 16;
                shipWorkplace = shipWorkplaces.people;
                shipType = shipTypes.casual_05_river;
                break;
            case shipTypes.casual_08_galera:
                icon = "08base_ico";
                name = "Ancient gallera";
                rarity = shipRarities.epic;
                maxSlots = 10;
                shipWorkplace = shipWorkplaces.people;
                shipType = shipTypes.casual_08_galera;
                break;
            case shipTypes.casual_04_test:
                icon = "04base_ico";
                name = "Cargo Test";
                rarity = shipRarities.rare;
                maxSlots = 2;
                shipWorkplace = shipWorkplaces.cargo;
                shipType = shipTypes.casual_04_test;
                break;
        }
    }

    public int id
    {
        get
        {
            return uniqueID_data;
        }
        set
        {
            uniqueID_data = value;
        }
    }

    public int templateID
    {
        get
        {
            return templateIDData;
        }
        set
        {
            templateIDData = value;
        }
    }

    public int berthID
    {
        get
        {
            return berthID_data;
        }
        set
        {
            berthID_data = value;
        }
    }

    public int maxSlots
    {
        get
        {
            return capacity;
        }
        set
        {
            capacity = value;
        }
    }

    public shipStates currentState
    {
        get
        {
            return currentStateValue;
        }
        set
        {
            currentStateValue = value;
        }
    }

    /// <summary>
    /// slotNum is an index into slotsOnShips in insertion order, not an element type; any index at
    /// or past the list length gives 0 instead of throwing.
    /// </summary>
    public int GetSlotValue(int slotNum)
    {
        if (slotsOnShips.Count > slotNum)
            return slotsOnShips[slotNum].count;
        else
            return 0;
    }

    public int GetShipCondition()
    {
        return condition;
    }

    public shipWorkplaces GetShipWorkplace()
    {
        return shipWorkplace;
    }

    public shipTypes GetShipType()
    {
        return shipType;
    }

    /// <summary>
    /// Merges cargo by type: when a slot of the same type already exists its count grows, otherwise
    /// a new slot is appended. Example: slots [casualPeople:3] and AddCargo(casualPeople, 2) give
    /// [casualPeople:5], while a new type adds a second entry.
    /// </summary>
    public void AddCargo(elementClass.elementTypes type, int count)
    {
        elementSlot tmpSlot = new elementSlot(type, count);
        // Stays true while no slot of this type has been found, which is the case that appends.
        bool isExist = true;
        foreach (elementSlot item in slotsOnShips)
        {
            if (item.type == tmpSlot.type)
            {
                item.count += tmpSlot.count;
                isExist = false;
            }
        }
        if (isExist)
            slotsOnShips.Add(tmpSlot);
    }

    public void ClearSlotsOnShip()
    {
        slotsOnShips.Clear();
    }

    public void ClearReservedSlots()
    {
        slotsReserved.Clear();
    }

    /// <summary>
    /// Holds only when the units loaded equal the units reserved, counted across all types
    /// together. Example: reserved casualPeople 3 and another type 2 make 5, so a load of 5 units
    /// of any mix returns true; with both lists empty it also returns true because 0 equals 0.
    /// </summary>
    public bool IsCargoFulled()
    {
        int fullInt = 0;
        foreach (var item in slotsOnShips)
        {
            fullInt += item.count;
        }
        Debug.Log("res " + fullInt.ToString() + " " + slotsReserved.Count);

        Debug.Log("reserved " + slotsReserved.Count);

        // The total cargo is compared with the total reserved over every type.
        int reservedInt = 0;
        foreach (var item in slotsReserved)
        {
            reservedInt += item.count;
        }
        if (fullInt == reservedInt)
            return true;
        return false;
    }

    public int GetShipCapacity()
    {
        return capacity;
    }

    /// <summary>
    /// Reserves one unit per call, using the same merge-by-type rule as AddCargo; reserving 3 units
    /// of a type takes three calls.
    /// </summary>
    public void ReserveCargo(elementClass.elementTypes type)
    {
        elementSlot tmpSlot = new elementSlot(type, 1);
        bool isExist = true;
        foreach (var item in slotsReserved)
        {
            if (item.type == tmpSlot.type)
            {
                item.count += tmpSlot.count;
                isExist = false;
            }
        }
        if (isExist)
            slotsReserved.Add(tmpSlot);
    }
    public string GetIcon()
    {
        return icon;
    }
}
#endregion

#region USER DATA 

public class transportSlot : MonoBehaviour
{
    [SerializeField] GameObject dataObj;
    private slotTypes type;
    private slotStatus status;
    private int id;
    private int timerID;
    private int defaultTimeSec;
    private int defaultPeopleCount;
    private int updateTime;
    private int cost;
    string name;
    private vehicleClass.transportTypes transportType;
    string icon;

    public enum slotStatus
    {
        notActive, // slot just stand
        inTimer, // waiting for new transport in timer
        ready, // transport is ready, can be used
        inUse, // in trip ATM
        returning // returning in timer
    }

    public enum slotTypes
    {
        free,
        gold,
        premium,
        limited
    }

    /// <summary>
    /// Copies ten fields from another slot, including its current status and timer id; dataObj and
    /// updateTime are not copied.
    /// </summary>
    public transportSlot(transportSlot tmpClass)
    {
        id = tmpClass.id;
        type = tmpClass.type;
        cost = tmpClass.cost;
        defaultPeopleCount = tmpClass.defaultPeopleCount;
        transportType = tmpClass.transportType;
        defaultTimeSec = tmpClass.defaultTimeSec;
        name = tmpClass.name;
        timerID = tmpClass.timerID;
        status = tmpClass.status;
        icon = tmpClass.icon;
    }

    /// <summary>
    /// Fills the slot from a preset picked by number; only 0 to 9 and 99 match, and any other
    /// number leaves name null, id 0, type free and counts at 0. Whichever branch runs, the status
    /// ends as notActive.
    /// </summary>
    public transportSlot(int tmpType)
    {
        if (tmpType == 0)
        {
            type = slotTypes.free;
            // Preset 0 never sets cost, so it stays 0.
            defaultPeopleCount = 2;
            transportType = vehicleClass.transportTypes.taxiWhite;
            defaultTimeSec = 2;
            name = "White cab";
            // Each preset starts with timerID -1 until SetTimer stores a timer id.
            timerID = -1;
            id = 0;
            icon = "ico_hatchback_cab";
        }
        else
        if (tmpType == 1)
        {
            type = slotTypes.free;
            cost = 12;
            name = "City Taxi";
            defaultPeopleCount = 4;
            transportType = vehicleClass.transportTypes.taxiYellow;
            defaultTimeSec = 2;
            timerID = -1;
            id = 1;
            icon = "ico_cab_3";
        }
        else
        if (tmpType == 2)
        {
            id = 2;
            type = slotTypes.free;
            cost = 12;
            name = "DELETE";
            defaultPeopleCount = 5;
            transportType = vehicleClass.transportTypes.taxiYellow;
            defaultTimeSec = 10;
            timerID = -1;
            icon = "ico_cab_3";
        }
        else
        if (tmpType == 3)
        {
            id = 3;
            type = slotTypes.gold;
            cost = 12;
            name = "Rasta bus";
            defaultPeopleCount = 7;
            transportType = vehicleClass.transportTypes.rastabus;
            defaultTimeSec = 10;
            timerID = -1;
            icon = "ico_rastabus";
        }
        else
        if (tmpType == 4)
        {
            id = 4;
            type = slotTypes.gold;
            cost = 12;
            name = "Wagon";
            defaultPeopleCount = 6;
            transportType = vehicleClass.transportTypes.wagon;
            defaultTimeSec = 15;
            timerID = -1;
            icon = "ico_wagon";
        }
        else
        if (tmpType == 5)
        {
            id = 5;
            type = slotTypes.free;
            cost = 12;
            name = "Red Car";
            defaultPeopleCount = 2;
            transportType = vehicleClass.transportTypes.carRed;
            defaultTimeSec = 2;
            timerID = -1;
            icon = "ico_carred";
        }
        else
        if (tmpType == 6)
        {
            id = 6;
            type = slotTypes.premium;
            cost = 99;
            name = "Bus City";
            defaultPeopleCount = 16;
            transportType = vehicleClass.transportTypes.busCity;
            defaultTimeSec = 15;
            timerID = -1;
            icon = "ico_citybus";
        }
        else
        if (tmpType == 7)
        {
            id = 7;
            type = slotTypes.gold;
            cost = 99;
            name = "Microbus Green";
            defaultPeopleCount = 8;
            transportType = vehicleClass.transportTypes.microbus_green;
            defaultTimeSec = 15;
            timerID = -1;
            icon = "ico_microbus_green";
        }
        else
        if (tmpType == 8)
        {
            id = 8;
            type = slotTypes.premium;
            cost = 99;
            name = "Minibus";
            defaultPeopleCount = 12;
            transportType = vehicleClass.transportTypes.minibus;
            defaultTimeSec = 15;
            timerID = -1;
            icon = "ico_minibus";
        }
        else
        if (tmpType == 9)
        {
            id = 9;
            type = slotTypes.free;
            cost = 99;
            name = "Microbus Red";
            defaultPeopleCount = 6;
            transportType = vehicleClass.transportTypes.microbus_red;
            defaultTimeSec = 15;
            timerID = -1;
            icon = "ico_microbusred";
        }
        else
        if (tmpType == 99)
        {
            id = 99;
            type = slotTypes.premium;
            cost = 4;
            // Preset 99 sets no people count, so GetDefaultPeople returns 0 for it.
            transportType = vehicleClass.transportTypes.doubleBus;
            defaultTimeSec = 5400;
            name = "DESTROY";
            timerID = -1;
            icon = "ico_minibus";
        }

        status = slotStatus.notActive;
        Debug.Log("CTOR  RESULT " + name);
    }

    /// <summary>
    /// Returns the same value as GetSlotType; declaring GetType here hides object.GetType() for
    /// callers that hold a transportSlot reference.
    /// </summary>
    public slotTypes GetType()
    {
        return type;
    }

    public vehicleClass.transportTypes GetTransportType()
    {
        return transportType;
    }

    public string GetTransportName()
    {
        return name;
    }
    public int GetID()
    {
        return id;
    }

    public int GetDefaultSec()
    {
        return defaultTimeSec;
    }
    public int GetDefaultPeople()
    {
        return defaultPeopleCount;
    }

    public void SetTimer(int timerID)
    {
        this.timerID = timerID;
    }

    public int GetTimer()
    {
        return timerID;
    }

    /// <summary>
    /// True only for the ready status; a slot in inUse or returning is not ready.
    /// </summary>
    public bool IsReady()
    {
        if (status == slotStatus.ready)
            return true;
        return false;
    }

    public void SetReady()
    {
        status = slotStatus.ready;
    }

    public slotStatus GetStatus()
    {
        return status;
    }

    public int GetCost()
    {
        return cost;
    }


    /// <summary>
    /// Same value as GetStatus.
    /// </summary>
    public slotStatus GetSlotStatus()
    {
        return status;
    }
    public void SetSlotStatus(slotStatus newStatus)
    {
        status = newStatus;
    }




    public slotTypes GetSlotType()
    {
        return type;
    }

    /// <summary>
    /// Replaces the preset people count for this slot object only.
    /// </summary>
    public void SetPplCount(int pplCount)
    {
        defaultPeopleCount = pplCount;
    }

    public string GetTransportIcon()
    {
        return icon;
    }
}
#endregion

#region TRIPS & LEVELS

public class tripInfo : MonoBehaviour
{
    private int shipID_data;
    private int timerID_data;
    private int tripID_data;

    public enum tripStates
    {
        preparing,
        started,
        ended
    }

    /// <summary>
    /// Rewards start at zero and only grow through AddGoldAward and AddXPAward.
    /// </summary>
    public tripInfo()
    {
        xpReward = 0;
        goldReward = 0;

        // Just for test
        elementSlot tmp_element = new elementSlot(elementClass.elementTypes.casualPeople, 15);
        list_elements.Add(tmp_element);
    }

    public tripStates state;
    private int xpReward;
    private int goldReward;
    List<elementSlot> list_elements = new List<elementSlot>();
    private global_tripClass.tripPlace place;

    public int shipID
    {
        get
        {
            return shipID_data;
        }
        set
        {
            shipID_data = value;
        }
    }

    public int tripID
    {
        get
        {
            return tripID_data;
        }
        set
        {
            tripID_data = value;
        }
    }

    public int timerID
    {
        get
        {
            return timerID_data;
        }
        set
        {
            timerID_data = value;
        }
    }

    public int GetXPReward()
    {
        return xpReward;
    }

    public int GetGoldReward()
    {
        return goldReward;
    }

    /// <summary>
    /// Adds to the running gold total rather than replacing it; negative values reduce it.
    /// </summary>
    public void AddGoldAward(int value)
    {
        goldReward += value;
    }

    public void AddXPAward(int value)
    {
        xpReward += value;
    }

    public void SetPlace(global_tripClass.tripPlace place)
    {
        this.place = place;
    }

    public global_tripClass.tripPlace GetPlace()
    {
        return place;
    }

}
#endregion

#region USER

public class user_berths : MonoBehaviour
{
    public List<global_berthClass> list_allberths = new List<global_berthClass>();
    public List<local_berthclass> userBerths = new List<local_berthclass>();
    public List<berth_shop_item> berthToSale = new List<berth_shop_item>();
    public List<berthAccess> berthAcessValues = new List<berthAccess>();
    public List<local_berthclass.berthTypes> userBerthsStorage = new List<local_berthclass.berthTypes>();

    /// <summary>
    /// Unlock cost for one berth position: the reputation and gold values that GetBerthAccessValue
    /// reads. The constructor's count argument becomes berthPos.
    /// </summary>
    public struct berthAccess
    {
        public int berthPos;
        public int reputation;
        public int gold;

        public berthAccess(int count, int reputation, int gold)
        {
            berthPos = count;
            this.reputation = reputation;
            this.gold = gold;
        }
    }

    /// <summary>
    /// pos is a list index, so an index outside userBerths throws ArgumentOutOfRangeException.
    /// </summary>
    public int GetIdByPos(int pos)
    {
        return userBerths[pos].GetID();
    }

    /// <summary>
    /// Returns the smallest id from 0 to 4999 that no berth reports through GetID. Example: berths
    /// with ids 0, 1 and 3 give 2. The scan is quadratic in the number of berths, and -1 comes back
    /// only when all 5000 ids are taken.
    /// </summary>
    public int GetUniqueID()
    {
        for (int i = 0; i < 5000; i++)
        {
            bool isExist = false;
            foreach (local_berthclass item in userBerths)
            {
                if (item.GetID() == i)
                    isExist = true;
            }
            if (!isExist)
                return i;
        }

        Debug.LogError("Can't create id");
        return -1;
    }

    /// <summary>
    /// Matches on the uniqueID field; an unknown id logs an error and reports the empty status, the
    /// same value a real empty berth would give.
    /// </summary>
    public local_berthclass.berthStatuses GetBerthStatus(int berthID)
    {
        foreach (local_berthclass item in userBerths)
        {
            if (item.uniqueID == berthID)
                return item.GetBerthStatus();
        }

        Debug.LogError("Berth find error! Wrong berth ID " + berthID.ToString());
        return local_berthclass.berthStatuses.empty;
    }

    public int GetBerthsCount()
    {
        return userBerths.Count;
    }

    /// <summary>
    /// Returns the index of the berth in userBerths. An unknown id logs an error and returns 0,
    /// which is also the index of the first berth.
    /// </summary>
    public int GetBerthPosByID(int berthID)
    {
        int countInt = 0;
        foreach (local_berthclass item in userBerths)
        {
            if (item.uniqueID == berthID)
                return countInt;
            countInt++;
        }
        Debug.LogError("Berth find error! Wrong berth ID " + berthID.ToString());
        return 0;
    }

    /// <summary>
    /// Only reputation and gold have values here; any other resource type logs and returns 0. A
    /// position with no price entry yields 0 as well, through the default struct from
    /// GetBerthAccess.
    /// </summary>
    public int GetBerthAccessValue(int berthPos, user_resources.resTypes type)
    {
        if (type == user_resources.resTypes.reputation)
            return GetBerthAccess(berthPos).reputation;
        else
        if (type == user_resources.resTypes.gold)
            return GetBerthAccess(berthPos).gold;
        else
            Debug.Log("No this resource value");
        return 0;
    }

    /// <summary>
    /// Returns the first entry whose berthPos matches; with none, a default struct with all fields
    /// 0 is returned after logging.
    /// </summary>
    public berthAccess GetBerthAccess(int berthPos)
    {
        foreach (var item in berthAcessValues)
        {
            if (item.berthPos == berthPos)
                return item;
        }

        Debug.LogError("No price model for berth " + berthPos);
        return new berthAccess();
    }

    /// <summary>
    /// Counts the entries of this berth type in the storage list, so repeats of a type are counted
    /// one by one.
    /// </summary>
    public int GetBerthsOnStorage(local_berthclass.berthTypes type)
    {
        int count = 0;
        foreach (var item in userBerthsStorage)
        {
            if (item == type)
                count++;
        }
        return count;
    }
}
#endregion

#region USER_RESOURCES

public class user_resources : MonoBehaviour
{
    resTypes resType;
    [SerializeField]
    int exp;
    public int reputation;
    [SerializeField]
    int coins = 150;
    [SerializeField]
    int premium = 10;
    [SerializeField]
    int oil = 20;
    public List<elementClass> list_elements = new List<elementClass>();

    public enum resTypes
    {
        gold,
        premium,
        exp,
        oil,
        reputation,
        free
    }

    public void AddPremium(int value)
    {
    }

    //set resourses
    public int res_gold_access
    {
        get
        {
            return coins;
        }
        set
        {
            coins += value;
        }
    }

    public int res_premium_access
    {
        get
        {
            return premium;
        }
        set
        {
            premium += value;
        }
    }
    public int res_exp_access
    {
        get
        {
            return exp;
        }
        set
        {
            exp += value;
        }
    }
    public int res_oil_access
    {
        get
        {
            return oil;
        }
        set
        {
            oil += value;
        }
    }

    /// <summary>
    /// Integer division gives one level per 10 experience. Example: 37 exp is level 3, and 0 to 9
    /// exp is level 0.
    /// </summary>
    public int GetLevel()
    {
        return exp / 10;
    }

    /// <summary>
    /// True when coins cover the value; a value equal to the balance counts as enough.
    /// </summary>
    public bool CheckForCoins(int value)
    {
        if (coins >= value)
            return true;
        return false;
    }

    public bool CheckForPremium(int value)
    {
        if (premium >= value)
            return true;
        return false;
    }

    /// <summary>
    /// Returns the first element of that type, or null after logging when none exists.
    /// </summary>
    public elementClass GetElementByType(elementClass.elementTypes tmpType)
    {
        foreach (elementClass item in list_elements)
        {
            if (item.type == tmpType)
                return item;
        }
        Debug.LogError("No element for this type " + tmpType.ToString());
        return null;
    }

    /// <summary>
    /// When no element matches, GetElementByType returns null and this call throws
    /// NullReferenceException.
    /// </summary>
    public storageClass.storageTypes GetStorageByElementType(elementClass.elementTypes tmpType)
    {
        return GetElementByType(tmpType).GetStorageType();
    }

    public elementClass GetElementByID(int id)
    {
        foreach (elementClass item in list_elements)
        {
            if (item.GetID() == id)
                return item;
        }
        Debug.LogError("No element for this id " + id.ToString());
        return null;
    }
}
#endregion

#region USER SETTINGS

public class user_settings : MonoBehaviour
{
    public bool showLog;
}
#endregion

#region USER SHIPS

public class user_ships : MonoBehaviour
{
    public List<shipClass> userShips = new List<shipClass>();

    /// <summary>
    /// Returns the id of the first ship on that berth in that state, or -1 when there is none; no
    /// error is logged for a miss.
    /// </summary>
    public int GetShipsByState(int berthID, shipClass.shipStates state)
    {
        foreach (shipClass item in userShips)
        {
            if (item.currentState == state && item.berthID == berthID)
                return item.id;
        }
        return -1;
    }

    /// <summary>
    /// Always returns a new list, empty when nothing matches, so the caller may change it without
    /// touching userShips.
    /// </summary>
    public List<shipClass> GetShipsByBerth(int berthID)
    {
        List<shipClass> tmpList = new List<shipClass>();
        foreach (shipClass item in userShips)
        {
            if (item.berthID == berthID)
                tmpList.Add(item);
        }
        return tmpList;
    }

    /// <summary>
    /// The argument is matched against each ship's id field through GetShipByID; a miss gives null
    /// there, and reading maxSlots from it throws NullReferenceException.
    /// </summary>
    public int GetCapacity(int shipTemplateID)
    {
        return GetShipByID(shipTemplateID).maxSlots;
    }

    /// <summary>
    /// slotID is an index into the ship's slot list; GetSlotValue returns 0 when it is out of
    /// range.
    /// </summary>
    public int GetSlotCount(int shipTemplateID, int slotID)
    {
        return GetShipByID(shipTemplateID).GetSlotValue(slotID);
    }

    /// <summary>
    /// Returns 0 for every ship.
    /// </summary>
    public float GetSailCorrection(int shipTemplateID)
    {
        return 0;
    }

    public shipClass.shipStates GetShipState(int shipID)
    {
        return GetShipByID(shipID).currentState;
    }

    public int GetBerthID(int shipID)
    {
        return GetShipByID(shipID).berthID;
    }

    public int GetShipsCount(int berthID)
    {
        int countInt = 0;
        foreach (shipClass item in userShips)
        {
            if (item.berthID == berthID)
                countInt++;
        }
        return countInt;
    }

    /// <summary>
    /// A ship counts as active at its berth in any of six states: inBerth, loading, preparingTrip,
    /// acceptTripWaiting, inReward or returningWaiting. The first such ship in list order wins;
    /// with none, -1 is returned after logging.
    /// </summary>
    public int GetActiveShipByBerth(int berthID)
    {
        foreach (shipClass item in userShips)
        {
            if (item.berthID == berthID)
            {
                if (item.currentState == shipClass.shipStates.inBerth || item.currentState == shipClass.shipStates.loading || item.currentState == shipClass.shipStates.preparingTrip || item.currentState == shipClass.shipStates.acceptTripWaiting || item.currentState == shipClass.shipStates.inReward || item.currentState == shipClass.shipStates.returningWaiting)
                    return item.id;
            }
        }
        Debug.LogError("No ship with that id");
        return -1;
    }

    /// <summary>
    /// Same test as GetShipsByState, but only reports whether a match exists.
    /// </summary>
    public bool isShipExist(int berthID, shipClass.shipStates tmpState)
    {
        foreach (shipClass item in userShips)
        {
            if (item.berthID == berthID && item.currentState == tmpState)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Despite the name, this returns the ship's workplace, and unassigned when the id is not
    /// found.
    /// </summary>
    public shipClass.shipWorkplaces GetShipType(int shipID)
    {
        foreach (shipClass item in userShips)
        {
            if (item.id == shipID)
                return item.GetShipWorkplace();
        }
        Debug.LogError("No ship with that id " + shipID);
        return shipClass.shipWorkplaces.unassigned;
    }

    /// <summary>
    /// Linear scan by id; the first match wins if ids repeat. Callers that read a member of the
    /// result throw NullReferenceException when the id is unknown.
    /// </summary>
    public shipClass GetShipByID(int shipID)
    {
        foreach (shipClass item in userShips)
        {
            if (item.id == shipID)
                return item;
        }
        Debug.LogError("No ship with that id " + shipID);
        return null;
    }

    /// <summary>
    /// Same lookup as GetShipByID, matching the id field.
    /// </summary>
    private shipClass GetTemplateObj(int shipTemplateID)
    {
        foreach (shipClass item in userShips)
        {
            if (item.id == shipTemplateID)
                return item;
        }
        Debug.LogError("No ship template with that id");
        return null;
    }

    /// <summary>
    /// Example: a ship with maxSlots 16 carrying slots of 5 and 3 has 8 free places. The result
    /// goes negative if more has been loaded than the capacity, and an unknown id throws because
    /// tmpShip is null.
    /// </summary>
    public int GetFreePlaces(int shipID)
    {
        shipClass tmpShip = GetShipByID(shipID);
        // The capacity less the cargo already loaded.
        int loaded = 0;
        foreach (elementSlot item in tmpShip.slotsOnShips)
        {
            loaded += item.count;
        }
        return tmpShip.maxSlots - loaded;
    }
}
#endregion

#region USER_SLOTS

public class user_slots : MonoBehaviour
{
    public List<global_slotsclass> list_slots = new List<global_slotsclass>();
}
#endregion

#region USER TIMERS

public class user_timers : MonoBehaviour
{
    public List<GlobalTimer> userTimers = new List<GlobalTimer>();
    /// <summary>
    /// Queue filled by CreateTimer; none of the lookups in this class read it.
    /// </summary>
    public List<GlobalTimer> timersToCreate = new List<GlobalTimer>();

    public enum timersTypes
    {
        berthTimer,
        tripTimer,
        oilTimer,
        actionTimer,
        transportTimer,
        berthBuildingTimer,
        craftingTimer,
        refreshTransportOrders,
        unassigned
    }

    /// <summary>
    /// One stored timer. param is matched against a ship id by the ship lookups below; start_time
    /// is read as the moment the timer runs out.
    /// </summary>
    public struct GlobalTimer
    {
        public int id;
        public System.DateTime start_time;
        public timersTypes timerType;
        public int param;

        public GlobalTimer(int tmp_id, System.DateTime tmp_date, timersTypes tmp_type, int tmp_param)
        {
            id = tmp_id;
            start_time = tmp_date;
            timerType = tmp_type;
            param = tmp_param;
        }
    }

    /// <summary>
    /// Only queues the timer; until it is moved into userTimers, GetTimerValue, IsTimerExistByID
    /// and the other lookups will not find it.
    /// </summary>
    public void CreateTimer(int id, System.DateTime date, timersTypes type, int param)
    {
        GlobalTimer tmpTimer = new GlobalTimer(id, date, type, param);
        timersToCreate.Add(tmpTimer);
    }

    /// <summary>
    /// Найти подходящий id для таймера
    /// </summary>
    /// <returns></returns>
	public int GetFreeID()
    {
        // Tries 0 through Count inclusive: n timers can occupy at most n of these n+1 candidates,
        // so a free id is always found and the lowest one is returned. Example: ids 0, 1 and 3
        // give 2. Ids waiting in timersToCreate are not counted as taken.
        for (int i = 0; i <= userTimers.Count; i++)
        {
            bool isUsed = false;
            foreach (GlobalTimer item in userTimers)
            {
                Debug.Log("Checking timer ITER " + i + " value " + item.id + " LENG " + userTimers.Count);

                if (item.id == i)
                {
                    isUsed = true; break;
                }
            }
            if (!isUsed)
            {
                Debug.Log("New timer ID " + i);
                return i;
            }
        }
        Debug.LogError("Can't assign timerID");
        return -1;
    }

    /// <summary>
    /// If several timers share an id, the last match in the list sets the result.
    /// </summary>
    public int GetTimerSeconds(int timerID)
    {
        int finalSec = -1;
        System.DateTime curDate = System.DateTime.Now;
        // Both timestamps are whole seconds since year 1, so the result is start_time minus now in
        // seconds, positive while start_time is still ahead, also across a new year. Example: a
        // start_time 90 seconds ahead gives 90.
        long curTimeSec = curDate.Ticks / System.TimeSpan.TicksPerSecond;

        foreach (GlobalTimer item in userTimers)
        {
            if (item.id == timerID)
            {
                long currentGTimeSec = item.start_time.Ticks / System.TimeSpan.TicksPerSecond;
                finalSec = (int)(currentGTimeSec - curTimeSec);
            }
        }
        // A missing id leaves finalSec at -1, which is both logged and returned.
        if (finalSec == -1)
            Debug.LogError("NO TIMER WITH THAT ID " + timerID);

        return finalSec;
    }

    public GlobalTimer GetTypedTimerByShipID(timersTypes tS, int shipID)
    {
        foreach (GlobalTimer item in userTimers)
        {
            // On no match a default struct is returned, with id 0 and type berthTimer, which can
            // collide with a real timer id 0.
            if (item.timerType == tS && item.param == shipID)
            {
                return item;
            }
        }
        Debug.LogError("No timer for ship");
        return new GlobalTimer();
    }

    /// <summary>
    /// Check for Trip timer exist
    /// </summary>
    /// <param name="shipID"></param>
    /// <returns></returns>
    public bool isShipTimerExist(int shipID)
    {
        foreach (GlobalTimer item in userTimers)
        {
            // Only trip timers: param carries different meanings per timer type.
            if (item.timerType == timersTypes.tripTimer && item.param == shipID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike GetTypedTimerByShipID, the type is fixed to tripTimer here.
    /// </summary>
    public GlobalTimer GetTimerByShipID(int shipID)
    {
        foreach (GlobalTimer item in userTimers)
        {
            if (item.timerType == timersTypes.tripTimer && item.param == shipID)
                return item;
        }
        Debug.LogError("No timer for ship " + shipID);
        return new GlobalTimer();
    }

    /// <summary>
    /// Returns the id of the first timer of that type, or -1 after logging when there is none.
    /// </summary>
    public int GetIDbyType(timersTypes tmpType)
    {
        foreach (GlobalTimer item in userTimers)
        {
            if (item.timerType == tmpType)
                return item.id;
        }
        Debug.LogError("No timer with type " + tmpType);
        return -1;
    }

    /// <summary>
    /// Returns how much time left until timer end in TIMEFORMAT SECONDS
    /// </summary>
    /// <param name="timerID"></param>
    /// <returns></returns>
    public int GetTimerValue(int timerID)
    {
        int finalSec = -1;
        System.DateTime curDate = System.DateTime.Now;
        long curTimeSec = curDate.Ticks / System.TimeSpan.TicksPerSecond;

        foreach (GlobalTimer item in userTimers)
        {
            if (item.id == timerID)
            {
                // Same seconds scale as GetTimerSeconds. The value is start_time minus
                // now, so start_time must hold the moment the timer ends for this to be the time
                // left. Example: an end time 5 minutes ahead returns 300.
                long currentGTimeSec = item.start_time.Ticks / System.TimeSpan.TicksPerSecond;
                finalSec = (int)(currentGTimeSec - curTimeSec);
            }
        }
        if (finalSec == -1)
            Debug.LogError("NO TIMER WITH THAT ID " + timerID);

        return finalSec;
    }

    /// <summary>
    /// Checks userTimers only; a timer still waiting in timersToCreate does not count.
    /// </summary>
    public bool IsTimerExistByType(timersTypes tmpType)
    {
        foreach (GlobalTimer item in userTimers)
        {
            if (item.timerType == tmpType)
                return true;
        }
        return false;
    }

    public bool IsTimerExistByID(int tmpID)
    {
        foreach (GlobalTimer item in userTimers)
        {
            if (item.id == tmpID)
                return true;
        }
        return false;
    }
}
#endregion

#region USER PREMIUM TRANSPORT
public class user_transport : MonoBehaviour
{
    /// <summary>
    /// Slots in use by the user; allTransport holds a separate list that none of the methods here
    /// read.
    /// </summary>
    public List<transportSlot> transportSlots = new List<transportSlot>();
    public List<vehicleClass> transportStack = new List<vehicleClass>();
    public List<transportSlot> allTransport = new List<transportSlot>();
    /// <summary>
    /// Starts at 4 and only grows through IncreaseMaxTransportSlots; nothing in this class compares
    /// it with the number of transportSlots.
    /// </summary>
    int maxSlots = 4;

    /// <summary>
    /// Получить слот с определённым id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public transportSlot GetSlotByID(int id)
    {
        // First slot with a matching GetID value, or null after logging; slots made from the same
        // preset share an id, so only the first of them is returned.
        foreach (var item in transportSlots)
        {
            if (item.GetID() == id)
                return item;
        }
        Debug.LogError("No Slot with ID");
        return null;
    }

    /// <summary>
    /// Removes the first occurrence of this slot object, whatever its status.
    /// </summary>
    public void RemoveSlot(transportSlot tmpSlot)
    {
        transportSlots.Remove(tmpSlot);
    }

    public void RemoveUnusedSlots()
    {
        // Candidates are gathered first and removed in a second pass so the list is not changed
        // while it is being indexed. Removal is by id, and only slots that are not active go.
        int oldLength = transportSlots.Count;
        List<transportSlot> tmpList = new List<transportSlot>();
        for (int i = 0; i < transportSlots.Count; i++)
        {
            Debug.Log("Status " + transportSlots[i].GetSlotStatus());
            if (transportSlots[i].GetSlotStatus() == transportSlot.slotStatus.notActive)
            {
                tmpList.Add(transportSlots[i]);
            }
        }

        foreach (var tmpSlot in tmpList)
        {
            for (int i = transportSlots.Count - 1; i > -1; i--)
            {
                // Because removal goes by id, one notActive candidate removes every notActive slot
                // with that id, while slots with the same id in any other status stay.
                if(transportSlots[i].GetID() == tmpSlot.GetID() && transportSlots[i].GetSlotStatus() == transportSlot.slotStatus.notActive)
                    transportSlots.RemoveAt(i);
            }
        }

        tmpList.Clear();
    }

    public int GetMaxTransportSlots()
    {
        return maxSlots;
    }

    public void IncreaseMaxTransportSlots()
    {
        maxSlots++;
    }
}
#endregion

#region USER TRIPS

public class user_trips : MonoBehaviour
{
    public int[] usersTrips;
    // all existing trips must be exist in this list. 
    public List<global_tripClass> list_allTrips = new List<global_tripClass>();
    // all trips user has (ATM they are just assigned trips)
    public List<tripInfo> list_userTrips = new List<tripInfo>();

    /// <summary>
    /// Returns the trip id of the first trip record for that ship, or -1 after logging when there
    /// is none.
    /// </summary>
    public int GetTripIDByShip(int shipID)
    {
        foreach (tripInfo item in list_userTrips)
        {
            if (item.shipID == shipID)
                return item.tripID;
        }
        Debug.LogError("No trip on that ship");
        return -1;
    }


    public string GetTripSmIcon(int tripID)
    {
        foreach (var item in list_allTrips)
        {
            if (item.GetTripID() == tripID)
                return item.GetSmIcon();
        }
        Debug.LogError("No trip on that ship");
        return null;
    }


    /// <summary>
    /// A miss does not return null: it logs and hands back a new global_tripClass built with
    /// argument 0.
    /// </summary>
    public global_tripClass GetTripByID(int tripID)
    {
        foreach (global_tripClass item in list_allTrips)
        {
            if (item.GetTripID() == tripID)
                return item;
        }
        Debug.LogError("No trip with that ID");
        return new global_tripClass(0);
    }

    /// <summary>
    /// Получить размер награды для путешествия
    /// </summary>
    /// <param name="tripID"></param>
    /// <returns></returns>
    public int GetGoldRewardByTripID(int tripID)
    {
        foreach (global_tripClass item in list_allTrips)
        {
            if (item.GetTripID() == tripID)
                return item.GetGoldReward();
        }
        Debug.LogError("No trip type");
        return 0;
    }

    public tripInfo GetTripInfoByShipID(int shipID)
    {
        foreach (tripInfo item in list_userTrips)
        {
            if (item.shipID == shipID)
                return item;
        }
        Debug.LogError("No trip on that ship " + shipID + " " + list_userTrips.Count);
        return null;
    }

    /// <summary>
    /// Chains the two lookups: the ship's trip record gives a trip id, and that id is looked up in
    /// list_allTrips. With no record for the ship, reading tripID from the null result throws
    /// NullReferenceException.
    /// </summary>
    public global_tripClass GetTripByShipID(int shipID)
    {
        tripInfo tmpTrip = GetTripInfoByShipID(shipID);
        global_tripClass tripType = GetTripByID(tmpTrip.tripID);
        return tripType;
    }

    /// <summary>
    /// Проверка сколько одновременных путешествий указанного типа существует в данный момент
    /// </summary>
    /// <param name="tripID"></param>
    /// <returns></returns>
    public int GetActiveTripsCount(int tripID)
    {
        int activeTrips = 0;
        foreach (tripInfo item in list_userTrips)
        {
            if (item.tripID == tripID)
                activeTrips++;
        }
        return activeTrips;
    }
}
#endregion

#region USER MANEY

public class user_various : MonoBehaviour
{
    [SerializeField]
    private int waterCount;

    /// <summary>
    /// Unlike the resource accessors in user_resources, assigning this property replaces the stored
    /// count instead of adding to it.
    /// </summary>
    public int waterCountProp
    {
        get
        {
            return waterCount;
        }
        set
        {
            waterCount = value;
        }
    }
}
#endregion
