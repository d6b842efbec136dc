/*
 * Runs a player's stay in a relax zone module. StartRelaxing pays a crate cost through
 * ResourcesControl. It then creates a global timer, marks the player as relaxing, records the
 * player, timer and energy gain in a zone slot and starts an animation on the building.
 * FinishRelaxing does the reverse for a given module and timer ID: it reads the slot tied to that
 * timer, gives the player the energy, frees the slot, deletes its saved keys and stops an
 * animation. The remaining methods pay gold, unlock a slot or pass a slot's timer to
 * SpeedupControl.
 */
using UnityEngine;

public class RelaxZoneControl : MonoBehaviour {

    /// <summary>
    /// Root object whose children carry the user data components (UserPlayers, UserModules,
    /// Users_resources), each looked up with GetComponentInChildren.
    /// </summary>
    [SerializeField] private GameObject dataObj;
    [SerializeField] private Transform relaxZoneGui;

    /// <summary>
    /// Each value picks a duration, an energy gain and a crate cost in StartRelaxing.
    /// </summary>
    public enum relaxTypes {
        relax20,
        relax45
    }

    // ======================================================================================= START AND FINISH A WORKOUT

    public bool StartRelaxing(int playerID, int moduleID, relaxTypes type) {

        Debug.Log("Trying Starting Real Relax");

        int time;
        int increaseValue;
        Resource relaxCost;
        // relax20 gives a duration of 60 * 3 = 180 and 5 energy for 1 crate. relax45 gives 60 * 90
        // = 5400 and 30 energy for 8 crates. Any other value, such as an integer cast to the enum,
        // falls to the default of 1, 1 and 1 crate. The duration is passed to CreateGlobalTimer.
        switch (type) {

            case relaxTypes.relax20:
                time = 60 * 3;
                increaseValue = 5;
                relaxCost = new Resource(Resource.resourcesTypes.crates, 1);
                break;

            case relaxTypes.relax45:
                time = 60 * 90;
                increaseValue = 30;
                relaxCost = new Resource(Resource.resourcesTypes.crates, 8);
                break;

            default:
                time = 1;
                increaseValue = 1;
                relaxCost = new Resource(Resource.resourcesTypes.crates, 1);
                break;
        }

        // The controllers are siblings found under the shared parent transform, while game data
        // comes from dataObj.
        ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
        // The cost is passed negated, so TryAddResources takes its withdrawal path. With 3 crates
        // and relax45, 3 >= 8 fails and the method returns false before any timer, status, slot or
        // animation is touched.
        if (resourcesControl.TryAddResources(relaxCost.GetResourceType(), -relaxCost.GetValue())) {

            TimeControl timeControl = transform.parent.GetComponentInChildren<TimeControl>();
            // The new timer's ID is stored in the slot below, and FinishRelaxing later finds the
            // slot by this same ID.
            int curTimerID = timeControl.CreateGlobalTimer(Timer.timerTypes.relaxZone, time, moduleID);

            UserPlayers usersPlayers = dataObj.GetComponentInChildren<UserPlayers>();
            Player curPlayer = usersPlayers.GetPlayerByID(playerID);
            curPlayer.SetStatus(Player.playerStatuses.inRelaxZone);

            UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
            RelaxZone relaxZone = usersModules.GetRelaxZoneByID(moduleID);
            // The slot keeps the player, the timer ID and the energy gain that FinishRelaxing pays
            // out.
            relaxZone.UseSlot(playerID, curTimerID, increaseValue);


            BuildingsControl buildingsControl = transform.parent.GetComponentInChildren<BuildingsControl>();
            // Each start adds one queued entry in RelaxZoneViewControl that a later
            // StopRandomAnimation removes.
            RelaxZoneViewControl relaxViewControl = buildingsControl.GetRenderByModuleID(moduleID).GetComponent<RelaxZoneViewControl>();
            relaxViewControl.StartRandomAnimation();

            return true;
        }

        return false;
    }

    public void FinishRelaxing(int moduleID, int timerID) {

        Debug.Log("Code for finish relaxing ");

        UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
        RelaxZone relaxZone = usersModules.GetRelaxZoneByID(moduleID);
        // Finds the slot by the timer that just ended. The player ID and energy gain are read from
        // it below, before ClearSlot runs.
        RelaxSlot slot = relaxZone.GetSlotByTimer(timerID);

        UserPlayers usersPlayers = dataObj.GetComponentInChildren<UserPlayers>();
        Player curPlayer = usersPlayers.GetPlayerByID(slot.playerID);
        curPlayer.IncreaseEnergy(slot.increaseValue);
        curPlayer.SetStatus(Player.playerStatuses.idle);



        // Only the save keys of the slot the timer belonged to are deleted here; keys saved for
        // the other slots stay in PlayerPrefs.
        slot.ClearSlot();
        // The keys follow the pattern SaveRelaxZones writes: "rzslot", slot id, field name, module
        // ID. Slot 1 of module 12 gives "rzslot1timer12". The "states" key is not among those
        // deleted.
        string rzModuleIDstr = moduleID.ToString();
        string rzSlotStr = "rzslot" + slot.id;
        if (PlayerPrefs.HasKey(rzSlotStr + "timer" + rzModuleIDstr)) { PlayerPrefs.DeleteKey(rzSlotStr + "timer" + rzModuleIDstr); }
        if (PlayerPrefs.HasKey(rzSlotStr + "player" + rzModuleIDstr)) { PlayerPrefs.DeleteKey(rzSlotStr + "player" + rzModuleIDstr); }
        if (PlayerPrefs.HasKey(rzSlotStr + "increaseValue" + rzModuleIDstr)) { PlayerPrefs.DeleteKey(rzSlotStr + "increaseValue" + rzModuleIDstr); }


        gui_manager guiManager = transform.parent.GetComponentInChildren<gui_manager>();
        // The relax zone window's slots and players are refreshed only when that window is open.
        if (guiManager.IsWindowOpened(gui_manager.windowTypes.relaxZone)) {
            RelaxZoneGuiControl relaxGuiControl = transform.parent.GetComponentInChildren<RelaxZoneGuiControl>();
            relaxGuiControl.UpdateSlots();
            relaxGuiControl.UpdatePlayers();
        }

        BuildingsControl buildingsControl = transform.parent.GetComponentInChildren<BuildingsControl>();
        RelaxZoneViewControl relaxViewControl = buildingsControl.GetRenderByModuleID(moduleID).GetComponent<RelaxZoneViewControl>();
        relaxViewControl.StopRandomAnimation();
    }

    /// <summary>
    /// Charges the zone's GetCost() in gold through TryAddResources. A successful charge only logs
    /// here, and a failed one changes nothing.
    /// </summary>
    public void StartRelax(int playerID, int moduleID) {

        Debug.Log("Trying Starting Real Relax");

        UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
        RelaxZone relaxZone = usersModules.GetRelaxZoneByID(moduleID);

        UserPlayers usersPlayers = dataObj.GetComponentInChildren<UserPlayers>();
        Player curPlayer = usersPlayers.GetPlayerByID(playerID);



        ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
        Resource moneyCost = new Resource(Resource.resourcesTypes.gold, relaxZone.GetCost());

        if (resourcesControl.TryAddResources(moneyCost.GetResourceType(), -moneyCost.GetValue())) {

            Debug.Log("Starting Relax");
        }
    }

    // ======================================================================================== UPGRADE SLOT

    public void UnlockSlot(int moduleID, int slotID) {

        // Pays the slot's own upgradeCost, whatever resource type it holds. The slot becomes
        // opened only if the payment succeeds; otherwise nothing changes.
        UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
        RelaxZone curRZ = usersModules.GetRelaxZoneByID(moduleID);
        RelaxSlot curSlot = curRZ.GetSlotByID(slotID);

        Users_resources usersResources = dataObj.GetComponentInChildren<Users_resources>();

        ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
        if (resourcesControl.TryAddResources(curSlot.upgradeCost.GetResourceType(), -curSlot.upgradeCost.GetValue())) {

            curSlot.SetState(RelaxSlot.slotStates.opened);
        }
    }

    // ========================================================================================== SPEED UP

    public void SpeedupSlot(int moduleID, int slotID) {

        UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
        RelaxZone curRZ = usersModules.GetRelaxZoneByID(moduleID);
        RelaxSlot curSlot = curRZ.GetSlotByID(slotID);
        SpeedupControl speedupControl = transform.parent.GetComponentInChildren<SpeedupControl>();

        // Passes the slot's timer ID to SpeedupControl. No slot state is checked here, so what
        // happens depends on TryToSkip and the ID the slot holds.
        speedupControl.TryToSkip(curSlot.timerID);
    }
}
