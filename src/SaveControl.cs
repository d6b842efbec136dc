/*
 * Writes game state to PlayerPrefs under fixed keys or keys built from IDs. This class calls
 * SaveMainData when the app pauses or quits, and SaveMainData runs every section in a fixed order.
 * SaveResources and SaveTutorial are public for direct calls, as ResourcesControl does after
 * adding resources. Each section reads components found under dataObj, and most end with
 * PlayerPrefs.Save. No section deletes keys, so a key keeps its last written value until other
 * code removes it, as FinishRelaxing does for relax slots.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveControl : MonoBehaviour {

    /// <summary>
    /// Parent whose children hold the data components each section reads.
    /// </summary>
    [SerializeField] private Transform dataObj;

    // =========================================================================== SAVE

    private void OnApplicationPause(bool isPaused) {
        // Unity calls this with true when the app goes to the background and false when it
        // returns; only the true case saves.
        if (isPaused) {
            SaveMainData();
        }
    }

    private void OnApplicationQuit() {
        SaveMainData();
    }

    public void SaveMainData() {
        Debug.Log("Starting global save data ========================");

        // The order is resources, timers, players, team, modules, the enemy team choice, matches,
        // story, buildings and cards. Each section writes its own set of keys.
        SaveResources();
        SaveTimers();

        SavePlayers();
        SaveTeam();

        SaveCoinsCollectors();
        SaveFarms();
        SaveRelaxZones();
        SaveGyms();

        SaveTeams();

        SaveFriendlyMatches();
        SaveStory();

        SaveBuildings();

        SaveCards();

        Debug.Log("Ending global save data =====");

    }


    // ======================================= COMPLETE

    public void SaveResources() {
        Users_resources resourceData = dataObj.GetComponentInChildren<Users_resources>();
        // Five resource types are stored under plain names. Cards are not among them:
        // ResourcesControl hands cards to CardsControl, and SaveCards stores card data.
        PlayerPrefs.SetInt("gold", resourceData.GetResourceValue(Resource.resourcesTypes.gold));
        PlayerPrefs.SetInt("premium", resourceData.GetResourceValue(Resource.resourcesTypes.premium));
        PlayerPrefs.SetInt("crates", resourceData.GetResourceValue(Resource.resourcesTypes.crates));
        PlayerPrefs.SetInt("popularity", resourceData.GetResourceValue(Resource.resourcesTypes.popularity));
        PlayerPrefs.SetInt("cups", resourceData.GetResourceValue(Resource.resourcesTypes.cups));
        PlayerPrefs.Save();
    }

    // =================================== COMPLETE =============================

    public void SaveTimers() {

        UserTimers userTimers = dataObj.GetComponentInChildren<UserTimers>();

        // Keys are the timer ID plus a suffix, so timer 7 writes "7st", "7et", "7type" and
        // "7param".
        foreach (Timer curTimer in userTimers.userTimers) {

            // DEBUG
            Debug.Log("S A V I N G timer " + curTimer.GetTimerType());


            // SAVE START TIME

            string tmStr_ID = curTimer.GetTimerID().ToString();
            // DateTime.ToBinary returns a 64-bit value, which PlayerPrefs has no integer setter
            // for, so both times are stored as strings.
            string tmStr_startTime = curTimer.startTime.ToBinary().ToString();
            string tmStr_endTime = curTimer.endTime.ToBinary().ToString();
            // The timer type is stored as the enum's int value.
            int tmStr_timerType = (int)curTimer.GetTimerType();
            int tmStr_param = curTimer.GetParam();

            string key = tmStr_ID + "st" ;
            PlayerPrefs.SetString(key, tmStr_startTime);

            string key1 = tmStr_ID + "et";
            PlayerPrefs.SetString(key1, tmStr_endTime);

            string key2 = tmStr_ID + "type";
            PlayerPrefs.SetInt(key2, tmStr_timerType);

            string key3 = tmStr_ID + "param";
            PlayerPrefs.SetInt(key3, tmStr_param);

            // DEBUG
            Debug.Log("S A V I N G  " + key);
        }

        // Only timers still in userTimers are written. Keys of timers no longer in the list are
        // left as they were.
        PlayerPrefs.Save();
    }

    // ====================================== COMPLETE ===============================

    /// <summary>
    /// Сохранения всех игроков. Сюда входят уровень, текущая энергия.
    /// </summary>
    private void SavePlayers() {

        // GLOBAL DEBUG
        Debug.Log("Saving players=========");
        // Keys are the player ID plus a field name, such as "5level", "5energy" or "5collectedXP"
        // for player 5.
        UserPlayers allPlayers = dataObj.GetComponentInChildren<UserPlayers>();

        foreach (Player curPlayer in allPlayers.GetAllPlayers()) {

            // INDIVIDUAL DEBUG	
            Debug.Log("Saving player id == " + curPlayer.GetPlayerID());

            // Locked players only log, so no keys are written for them and any earlier values
            // stay.
            if (curPlayer.IsUnlocked()) {

                // SAVE UNLOCKED
                string unlocked_key = curPlayer.GetPlayerID() + "unlocked";
                PlayerPrefs.SetInt(unlocked_key, 1);

                // SAVE LEVEL
                string level_key = curPlayer.GetPlayerID() + "level";
                PlayerPrefs.SetInt(level_key, curPlayer.GetLevel());
                Debug.Log("S A V I N G Level " + curPlayer.GetFieldPosition() + curPlayer.GetLevel() );

 
                // SAVE ENERGY
                string energy_key = curPlayer.GetPlayerID() + "energy";
                PlayerPrefs.SetInt(energy_key, curPlayer.GetEnergy());
                Debug.Log("Saving e n e r g y" + curPlayer.GetEnergy());

                // SAVE MAX ENERGY
                string maxEnergy_key = curPlayer.GetPlayerID() + "maxenergy";
                PlayerPrefs.SetInt(maxEnergy_key, curPlayer.GetMaxEnergy());

                PlayerPrefs.SetInt(curPlayer.GetPlayerID() + "collectedXP", curPlayer.GetXP());

                string status_key = curPlayer.GetPlayerID() + "status";
                // The status is stored as the enum's int value. While relaxing, this is the
                // inRelaxZone value set by RelaxZoneControl.
                PlayerPrefs.SetInt(status_key, (int)curPlayer.GetStatus());

                // SAVING RELEASE

                PlayerPrefs.Save();

            } else {
                Debug.Log("player is locked " + curPlayer.GetPlayerID());
            }
        }

        Debug.Log("End Saving players=========");
    }

    // ========================================= COMPLETE ======================================

    /// <summary>
    /// Сохранение команд соперников в данных игрока
    /// </summary>
    private void SaveTeams() {

        // FRIENDLY
        UsersEnemyTeams enemyTeams = dataObj.GetComponentInChildren<UsersEnemyTeams>();
        // Only the selected friendly enemy team's ID is stored.
        PlayerPrefs.SetInt("selectedFriendly", enemyTeams.GetSelectedTeamID());

        PlayerPrefs.Save();
    }


    /// <summary>
    /// Code here is wrong since we replased Usermodules.GetAward syste with Dynamic manager.
    /// </summary>
    public void SaveAward() {

        // Writes nothing and only logs.
        Debug.Log("No code for saving award");
    }


    // ====================================== COMPLETE ======================================

    // SAVING FRIENDLY MATCHES _________________________________________________________
    // match results saving is evil copy-paste.
    // do NOT save player info! You have to simply save /park/ of the match. getter and retter system.

    /// <summary>
    /// Code here is hegh level of evil. I have no idea what it is about and how it works.
    /// </summary>
    private void SaveFriendlyMatches() {

        UsersMatches userMatches = dataObj.GetComponentInChildren<UsersMatches>();

        // Only matches with IDs 1001, 1002 and 1003 are stored, under the prefixes "frm01",
        // "frm02" and "frm03"; any other ID is skipped. This section calls no PlayerPrefs.Save
        // itself. During SaveMainData, the Save in SaveStory, which runs next, writes its keys.
        foreach (Match curMatch in userMatches.friendlyMatches) {

            // FRIENDLY 1
            if (curMatch.GetMatchID() == 1001) {

                // saving match data
                PlayerPrefs.SetInt("frm01", curMatch.GetMatchID());
                PlayerPrefs.SetInt("frm01dif", curMatch.GetDificultyPts());
                PlayerPrefs.SetInt("frm01enemy", curMatch.GetEnemyTeamID());
                // The status from GetStatus is stored as an int, while the score check below reads
                // GetMatchStatus.
                PlayerPrefs.SetInt("frm01status", (int)curMatch.GetStatus());

                // saving match results
                if ((curMatch.GetMatchStatus() == Match.matchStates.winned) || (curMatch.GetMatchStatus() == Match.matchStates.draw) || (curMatch.GetMatchStatus() == Match.matchStates.failed)) {
                    PlayerPrefs.SetInt("frm01score", curMatch.GetScore());
                    PlayerPrefs.SetInt("frm01enemyscore", curMatch.GetEnemyScore());
                }
            }

            // FRIENDLY 2
            if (curMatch.GetMatchID() == 1002) {

                // saving match data
                PlayerPrefs.SetInt("frm02", curMatch.GetMatchID());
                PlayerPrefs.SetInt("frm02dif", curMatch.GetDificultyPts());
                PlayerPrefs.SetInt("frm02enemy", curMatch.GetEnemyTeamID());
                PlayerPrefs.SetInt("frm02status", (int)curMatch.GetStatus());

                // saving match results
                if ((curMatch.GetMatchStatus() == Match.matchStates.winned) || (curMatch.GetMatchStatus() == Match.matchStates.draw) || (curMatch.GetMatchStatus() == Match.matchStates.failed)) {
                    PlayerPrefs.SetInt("frm02score", curMatch.GetScore());
                    PlayerPrefs.SetInt("frm02enemyscore", curMatch.GetEnemyScore());
                }
            }

            // FRIENDLY 3
            if (curMatch.GetMatchID() == 1003) {

                // saving match data
                PlayerPrefs.SetInt("frm03", curMatch.GetMatchID());
                PlayerPrefs.SetInt("frm03dif", curMatch.GetDificultyPts());
                PlayerPrefs.SetInt("frm03enemy", curMatch.GetEnemyTeamID());
                PlayerPrefs.SetInt("frm03status", (int)curMatch.GetStatus());

                // saving match results
                if ((curMatch.GetMatchStatus() == Match.matchStates.winned) || (curMatch.GetMatchStatus() == Match.matchStates.draw) || (curMatch.GetMatchStatus() == Match.matchStates.failed)) {
                    PlayerPrefs.SetInt("frm03score", curMatch.GetScore());
                    PlayerPrefs.SetInt("frm03enemyscore", curMatch.GetEnemyScore());
                }
            }
        }
    }

    // ====================================== COMPLETE =============================

    /// <summary>
    /// Code is little outdated, so no modules like Farm and others are saved here.
    /// </summary>
    private void SaveBuildings() {

        UserBuildings userBuildings = dataObj.GetComponentInChildren<UserBuildings>();

        // Writes a flag of 1 for each gym, relax zone or recruiting center on the map. Other
        // module types write nothing, and no flag is set back to 0 here.
        foreach (Building curBuilding in userBuildings.allBuildingsOnMap) {

            if (curBuilding.GetModuleType() == Building.moduleTypes.gym) {
                PlayerPrefs.SetInt("gym", 1);
            } else if (curBuilding.GetModuleType() == Building.moduleTypes.relaxZone) {
                PlayerPrefs.SetInt("relaxZone", 1);
            } else if (curBuilding.GetModuleType() == Building.moduleTypes.recruitingCenter) {
                PlayerPrefs.SetInt("recruitingCenter", 1);
            }
        }

        PlayerPrefs.Save();
    }

    // ========================================== COMPLETE =================================

    /// <summary>
    /// Saves the players that belong to the current user team and its lines. 
    /// </summary>
    private void SaveTeam() {

        UsersTeam allTeam = dataObj.GetComponentInChildren<UsersTeam>();

        // GK
        int playerID;
        // GetPlayerIDByPos returns -1 for an empty position. That key is then skipped and keeps
        // its earlier value.
        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.gk0);
        if (playerID != -1) {
            PlayerPrefs.SetInt("gk0", playerID);
            Debug.Log("gk is " + playerID);
        } else {
            Debug.Log("No gk");
        }

        // DEFS
        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.def0);
        if (playerID != -1) {
            PlayerPrefs.SetInt("def0", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.def1);
        if (playerID != -1) {
            PlayerPrefs.SetInt("def1", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.def2);
        if (playerID != -1) {
            PlayerPrefs.SetInt("def2", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.def3);
        if (playerID != -1) {
            PlayerPrefs.SetInt("def3", playerID);
        }

        // MID

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.mid0);
        if (playerID != -1) {
            PlayerPrefs.SetInt("mid0", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.mid1);
        if (playerID != -1) {
            PlayerPrefs.SetInt("mid1", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.mid2);
        if (playerID != -1) {
            PlayerPrefs.SetInt("mid2", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.mid3);
        if (playerID != -1) {
            PlayerPrefs.SetInt("mid3", playerID);
        }

        // ATK
        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.atk0);
        if (playerID != -1) {
            PlayerPrefs.SetInt("atk0", playerID);
        }

        playerID = allTeam.GetPlayerIDByPos(Player.fieldPositions.atk1);
        if (playerID != -1) {
            PlayerPrefs.SetInt("atk1", playerID);
        }

        // LINES

        Team curTeam = allTeam.GetTeam();

        // The line keys are written with no -1 check, so whatever the Team getters return is
        // stored as is.
        playerID = curTeam.GetGk();
        PlayerPrefs.SetInt("linegk0", playerID);

        playerID = curTeam.GetDefLine(0);
        PlayerPrefs.SetInt("linedef0", playerID);

        playerID = curTeam.GetDefLine(1);
        PlayerPrefs.SetInt("linedef1", playerID);

        playerID = curTeam.GetDefLine(2);
        PlayerPrefs.SetInt("linedef2", playerID);

        playerID = curTeam.GetDefLine(3);
        PlayerPrefs.SetInt("linedef3", playerID);

        playerID = curTeam.GetMidLine(0);
        PlayerPrefs.SetInt("linemid0", playerID);

        playerID = curTeam.GetMidLine(1);
        PlayerPrefs.SetInt("linemid1", playerID);

        playerID = curTeam.GetMidLine(2);
        PlayerPrefs.SetInt("linemid2", playerID);

        playerID = curTeam.GetMidLine(3);
        PlayerPrefs.SetInt("linemid3", playerID);

        playerID = curTeam.GetAtkLine(0);
        PlayerPrefs.SetInt("lineatk0", playerID);

        playerID = curTeam.GetAtkLine(1);
        PlayerPrefs.SetInt("lineatk1", playerID);

        PlayerPrefs.Save();
    }

    private void SaveCards() {

        UserCards allCards = dataObj.GetComponentInChildren<UserCards>();

        // COUNT
        foreach (CardSlot curSlot in allCards.GetUsersCards()) {
            // Counts are keyed by card slot ID ("cardsCount3" for slot 3) and levels by card ID
            // ("cardsLevel3" for card 3), in two separate passes.
            string str = "cardsCount" + curSlot.GetID().ToString();
            PlayerPrefs.SetInt(str, curSlot.GetCurrentCount());

            Debug.Log(str  + curSlot.GetCurrentCount());
        }

        // LEVEL
        foreach (Card curCard in allCards.GetAllCards()) {
            string str = "cardsLevel" + curCard.GetID().ToString();
            PlayerPrefs.SetInt(str, curCard.GetLevel());

            Debug.Log(str + curCard.GetLevel());
        }

        PlayerPrefs.Save();
    }

    // ======================= SAVING OTHERS

    private void SaveStory() {

        UsersMatches userMatches = dataObj.GetComponentInChildren<UsersMatches>();

        // Stores the story step as is and the play flag as 1 or 0.
        PlayerPrefs.SetInt("storyStep", userMatches.GetStoryStep());

        int keyValue;

        if (userMatches.IsCanPlay()) {
            keyValue = 1;
        } else {
            keyValue = 0;
        }

        PlayerPrefs.SetInt("storyActive", keyValue);

        PlayerPrefs.Save();
    }

    public void SaveTutorial(Tutorual.tutorialTypes curType) {

        // One key per tutorial type, "tutor_" followed by the enum value's name, set to 1.
        string key = "tutor_" + curType.ToString();
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Keys are "coinsCollector" plus the module ID. Save runs inside the loop, once for each
    /// flagged collector.
    /// </summary>
    public void SaveCoinsCollectors() {

        UserModules allModules = dataObj.GetComponentInChildren<UserModules>();

        foreach(CoinsCollector cc in allModules.GetCoinsCollectors()) {

            // Only collectors holding a reward to collect are flagged; a collector in any other status writes nothing.
            if(cc.GetStatus() == CoinsCollector.statusType.collectReward) {
                PlayerPrefs.SetInt("coinsCollector" + cc.GetModuleID().ToString(), 1);
                PlayerPrefs.Save();
            }
            
        }
    }

    // ========================================= COMPLETE ============================

    private void SaveFarms() {

        UserModules allModules = dataObj.GetComponentInChildren<UserModules>();

        foreach (Farm curFarm in allModules.GetFarms()) {

            // Every farm writes "farm" plus its ID set to 1, and its status as an int, whatever
            // its state.
            int curFarmID = curFarm.GetModuleID();
            string farmStr = "farm" + curFarmID.ToString();
            PlayerPrefs.SetInt(farmStr, 1);

            Farm.farmStatuses curFarmStatus = curFarm.GetFarmStatus();
            string farmStatusStr = "farmStatus" + curFarmID;
            PlayerPrefs.SetInt(farmStatusStr, (int)curFarmStatus);


            // multiple fields
            // SLOTS
            int curSlots = curFarm.GetSlotsCount();

            // Only slot 0 is read. When in work, its recipe and timer IDs are written; when ready,
            // only its recipe. In any other status, or with no slots, nothing is written past the
            // status.
            if (curSlots > 0) {

                // if not free
                if (curFarmStatus == Farm.farmStatuses.inWork) {

                    FarmSlotInfo curSlotInfo = curFarm.GetFarmSlotInfo(0);

                    string farmRecipeStr = "farmRecipe" + curFarmID;
                    PlayerPrefs.SetInt(farmRecipeStr, curSlotInfo.GetRecipeID());

                    string farmTimerType = "farmTimer" + curFarmID;
                    PlayerPrefs.SetInt(farmTimerType, curSlotInfo.GetTimerID());


                // otherwise
                } else {
                    
                    // if ready to collect
                    if (curFarmStatus == Farm.farmStatuses.ready) {

                        FarmSlotInfo curSlotInfo = curFarm.GetFarmSlotInfo(0);

                        string farmRecipeStr = "farmRecipe" + curFarmID;
                        PlayerPrefs.SetInt(farmRecipeStr, curSlotInfo.GetRecipeID());
                    }
                }
            
            }
        }

        PlayerPrefs.Save();
    }

    // =================================== RELEASE ===============================

    /// <summary>
    /// Зал релакса. Когда сохранятся таймеры этот код не нужен.
    /// </summary>
    private void SaveRelaxZones() {

        // Each slot that is opened or inUse writes its state key. inUse slots also write the
        // timer, player and increaseValue keys that FinishRelaxing deletes. Module 12 with slot 0
        // in use gives "rzslot0states12", "rzslot0timer12", "rzslot0player12" and
        // "rzslot0increaseValue12".
        UserModules allModules = dataObj.GetComponentInChildren<UserModules>();

        // Loop for each relax zone
        foreach (RelaxZone curRelaxZone in allModules.allRelaxZones) {

            // Loop for each slot
            for (int slotNum = 0; slotNum < curRelaxZone.relaxSlots.Count; slotNum++) {

                // Slots in any state other than opened or inUse write nothing.
                if (curRelaxZone.relaxSlots[slotNum].GetState() == RelaxSlot.slotStates.opened) {

                    Debug.Log(" - - - S A V I N G  OPENED - - - - - " + slotNum);

                    // Only slot indexes 0 to 2 are written. An opened slot past index 2 is skipped
                    // with no log, while an in-use one reaches the logging branch.
                    if (slotNum == 0) {
                        string curKey = "rzslot0states" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curRelaxZone.relaxSlots[slotNum].GetState());

                    } else if (slotNum == 1) {
                        string curKey = "rzslot1states" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curRelaxZone.relaxSlots[slotNum].GetState());

                        Debug.Log(" - - - S A V I N G - - - - -  " + curRelaxZone.relaxSlots[slotNum].GetState());


                    } else if (slotNum == 2) {
                        string curKey = "rzslot2states" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curRelaxZone.relaxSlots[slotNum].GetState());
                    }
                } else if (curRelaxZone.relaxSlots[slotNum].GetState() == RelaxSlot.slotStates.inUse) {

                    Debug.Log(" - - - S A V I N G  IN USE - - - - - ");

                    if (slotNum == 0) {
                        string curKey = "rzslot0states" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curRelaxZone.relaxSlots[slotNum].GetState());

                        string timerKey = "rzslot0timer" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(timerKey, curRelaxZone.relaxSlots[slotNum].GetTimerID());

                        string playerKey = "rzslot0player" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(playerKey, curRelaxZone.relaxSlots[slotNum].GetPlayerID());

                        string rzKey = "rzslot0increaseValue" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(rzKey, curRelaxZone.relaxSlots[slotNum].GetIncreaseValue());

                        Debug.Log("Saving rz player " + curRelaxZone.relaxSlots[slotNum].GetPlayerID());
                        Debug.Log("Saving rz GetTimerID " + curRelaxZone.relaxSlots[slotNum].GetTimerID());
                        Debug.Log("rzslot0timer" + curRelaxZone.GetModuleID());
                        // Reads back the key just set, only for logging.
                        Debug.Log(PlayerPrefs.GetInt("rzslot0timer" + curRelaxZone.GetModuleID()));

                    } else if (slotNum == 1) {
                        string curKey = "rzslot1states" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curRelaxZone.relaxSlots[slotNum].GetState());

                        string timerKey = "rzslot1timer" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(timerKey, curRelaxZone.relaxSlots[slotNum].GetTimerID());

                        string playerKey = "rzslot1player" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(playerKey, curRelaxZone.relaxSlots[slotNum].GetPlayerID());

                        string rzKey = "rzslot1increaseValue" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(rzKey, curRelaxZone.relaxSlots[slotNum].GetIncreaseValue());

                    } else if (slotNum == 2) {
                        string curKey = "rzslot2states" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curRelaxZone.relaxSlots[slotNum].GetState());

                        string timerKey = "rzslot2timer" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(timerKey, curRelaxZone.relaxSlots[slotNum].GetTimerID());

                        string playerKey = "rzslot2player" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(playerKey, curRelaxZone.relaxSlots[slotNum].GetPlayerID());

                        string rzKey = "rzslot2increaseValue" + curRelaxZone.GetModuleID();
                        PlayerPrefs.SetInt(rzKey, curRelaxZone.relaxSlots[slotNum].GetIncreaseValue());
                    } else {
                        Debug.Log("No code for saving slot " + slotNum);
                    }
                }
            }
        }

        PlayerPrefs.Save();
    }

    // ========================================== COMPLETE ================================

    private void SaveGyms() {

        // Uses the same layout as the relax zones with a "gymslot" prefix. The timer, player and
        // increase values are read from the slot's timerID, playerID and increaseValue fields.
        UserModules allModules = dataObj.GetComponentInChildren<UserModules>();

        // Loop for each gym
        foreach (TrainCenter curGym in allModules.allCenters) {


            // Loop for each slot
            for (int slotNum = 0; slotNum < curGym.allSlots.Count; slotNum++) {

                if (curGym.allSlots[slotNum].GetState() == GymSlot.slotStates.opened) {

                    // DEBUG
                    Debug.Log("Saving Gym slot: opened " + slotNum);


                    // For opened slots, only indexes 0 to 2 are written; a later opened slot is
                    // skipped without a log. Slots in other states write nothing.
                    if (slotNum == 0) {
                        string curKey = "gymslot0states" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curGym.allSlots[slotNum].GetState());

                    } else if (slotNum == 1) {
                        string curKey = "gymslot1states" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curGym.allSlots[slotNum].GetState());

                    } else if (slotNum == 2) {
                        string curKey = "gymslot2states" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curGym.allSlots[slotNum].GetState());
                    }
                } else if (curGym.allSlots[slotNum].GetState() == GymSlot.slotStates.inUse) {

                    // DEBUG
                    Debug.Log("Saving Gym slot: inUse " + slotNum);

                    // In use, only slots 0 to 2 are saved. From slot 3 on, the branch only logs.
                    if (slotNum == 0) {
                        string curKey = "gymslot0states" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curGym.allSlots[slotNum].GetState());

                        string timerKey = "gymslot0timer" + curGym.GetModuleID();
                        // These keys are the gym counterparts of the relax slot keys. Module 4
                        // with slot 0 in use gives "gymslot0timer4", "gymslot0player4" and
                        // "gymslot0increaseValue4".
                        PlayerPrefs.SetInt(timerKey, curGym.allSlots[slotNum].timerID);

                        string playerKey = "gymslot0player" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(playerKey, curGym.allSlots[slotNum].playerID);

                        string rzKey = "gymslot0increaseValue" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(rzKey, curGym.allSlots[slotNum].increaseValue);


                        Debug.Log("Saving player " + curGym.allSlots[slotNum].playerID);
                        Debug.Log("Saving GetTimerID " + curGym.allSlots[slotNum].timerID);
                        Debug.Log("Module" + curGym.GetModuleID());

                    } else if (slotNum == 1) {
                        string curKey = "gymslot1states" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curGym.allSlots[slotNum].GetState());

                        string timerKey = "gymslot1timer" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(timerKey, curGym.allSlots[slotNum].timerID);

                        string playerKey = "gymslot1player" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(playerKey, curGym.allSlots[slotNum].playerID);

                        string rzKey = "gymslot1increaseValue" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(rzKey, curGym.allSlots[slotNum].increaseValue);

                    } else if (slotNum == 2) {
                        string curKey = "gymslot2states" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(curKey, (int)curGym.allSlots[slotNum].GetState());

                        string timerKey = "gymslot2timer" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(timerKey, curGym.allSlots[slotNum].timerID);

                        string playerKey = "gymslot2player" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(playerKey, curGym.allSlots[slotNum].playerID);

                        string rzKey = "gymslot2increaseValue" + curGym.GetModuleID();
                        PlayerPrefs.SetInt(rzKey, curGym.allSlots[slotNum].increaseValue);

                    } else {
                        Debug.Log("No code for saving gym slot " + slotNum);

                    }
                }
            }
        }

        PlayerPrefs.Save();
    }
}
