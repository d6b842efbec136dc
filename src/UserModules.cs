/*
 * Keeps the user's building modules in five typed lists and acts as their registry. AddModule
 * builds a module of the requested kind, gives it the starting slots or habitants for that kind,
 * and files it in the list for that kind. The caller supplies the id. GetFreeID scans every list,
 * so an id it returns is unused by modules of any kind. The ByID lookups each search one list and
 * return the first module whose id matches, or log an error and return null when none does.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserModules : MonoBehaviour {
    public List<CoinsCollector> allCoinsCollectors = new List<CoinsCollector>();
    public List<Farm> allFarms = new List<Farm>();
    public List<Home> allHomes = new List<Home>();
    public List<TrainCenter> allCenters = new List<TrainCenter>();
    public List<RelaxZone> allRelaxZones = new List<RelaxZone>();

    /// <summary>
    /// Nothing here checks that moduleID is unused, so passing an id another module already holds
    /// creates a duplicate, and the lookups will then return only the earlier one. Types without a
    /// case below are ignored with no message.
    /// </summary>
    public void AddModule(int moduleID, Building.moduleTypes type) {
        switch (type) {
            case Building.moduleTypes.coinsCollector:
                CoinsCollector newCoinsCollector = new CoinsCollector(moduleID);
                allCoinsCollectors.Add(newCoinsCollector);
                break;
            case Building.moduleTypes.farm:
                // A farm always gets exactly three slots in this order, so slot index 0 holds
                // equipement_5, index 1 holds equipement_20 and index 2 holds equipement_50.
                List<FarmSlot> newFarmSlots = new List<FarmSlot>();
                newFarmSlots.Add(new FarmSlot(FarmSlot.recipeTypes.equipement_5));
                newFarmSlots.Add(new FarmSlot(FarmSlot.recipeTypes.equipement_20));
                newFarmSlots.Add(new FarmSlot(FarmSlot.recipeTypes.equipement_50));
                Farm newFarm = new Farm(moduleID, newFarmSlots);
                allFarms.Add(newFarm);
                break;
            case Building.moduleTypes.home:
                Home newHome = new Home(moduleID);
                // A new home starts with the first three players as habitants (ids 0, 10 and 11).
                newHome.habitants.Add(0);
                newHome.habitants.Add(10);
                newHome.habitants.Add(11);
                allHomes.Add(newHome);
                break;
            case Building.moduleTypes.trainingCenter:
                // A gym gets four slots with ids 0 to 3. Slot 0 opens at once, slots 1 and 2 start
                // closed with a premium upgrade cost of 1000 each, and slot 3 starts closed with
                // no upgradeCost set here.
                TrainCenter tmpGym = new TrainCenter(moduleID, TrainCenter.trainingTypes.gym);
                GymSlot tmpSlot = new GymSlot(0);
                tmpSlot.state = GymSlot.slotStates.opened;
                tmpGym.allSlots.Add(tmpSlot);

                tmpSlot = new GymSlot(1);
                tmpSlot.state = GymSlot.slotStates.closed;
                tmpSlot.upgradeCost = new Resource(Resource.resourcesTypes.premium, 1000);
                tmpGym.allSlots.Add(tmpSlot);

                tmpSlot = new GymSlot(2);
                tmpSlot.state = GymSlot.slotStates.closed;
                tmpSlot.upgradeCost = new Resource(Resource.resourcesTypes.premium, 1000);
                tmpGym.allSlots.Add(tmpSlot);

                tmpSlot = new GymSlot(3);
                tmpSlot.state = GymSlot.slotStates.closed;
                tmpGym.allSlots.Add(tmpSlot);

                allCenters.Add(tmpGym);
                break;
            case Building.moduleTypes.field:
                // Field and school centers go into allCenters with the gym and get no slots here,
                // so a center lookup can return any of the three kinds.
                allCenters.Add(new TrainCenter(moduleID, TrainCenter.trainingTypes.field));
                break;
            case Building.moduleTypes.school:
                allCenters.Add(new TrainCenter(moduleID, TrainCenter.trainingTypes.school));
                break;
            case Building.moduleTypes.relaxZone:
                // A relax zone gets four slots with ids 0 to 3, and isClosed and state are set
                // together so they agree at creation. Slot 0 is open, and the closed slots cost
                // 250, 2520 (252 * 10) and 4510 (451 * 10) premium.
                RelaxZone tmp = new RelaxZone(moduleID);
                RelaxSlot tmpSlot2 = new RelaxSlot(0);
                tmpSlot2.isClosed = false;
                tmpSlot2.state = RelaxSlot.slotStates.opened;
                tmp.relaxSlots.Add(tmpSlot2);

                RelaxSlot tmpSlot3 = new RelaxSlot(1);
                tmpSlot3.isClosed = true;
                tmpSlot3.state = RelaxSlot.slotStates.closed;
                tmpSlot3.upgradeCost = new Resource(Resource.resourcesTypes.premium, 250);
                tmp.relaxSlots.Add(tmpSlot3);

                RelaxSlot tmpSlot4 = new RelaxSlot(2);
                tmpSlot4.isClosed = true;
                tmpSlot4.state = RelaxSlot.slotStates.closed;
                tmpSlot4.upgradeCost = new Resource(Resource.resourcesTypes.premium, 252 * 10);
                tmp.relaxSlots.Add(tmpSlot4);

                RelaxSlot tmpSlot5 = new RelaxSlot(3);
                tmpSlot5.isClosed = true;
                tmpSlot5.state = RelaxSlot.slotStates.closed;
                tmpSlot5.upgradeCost = new Resource(Resource.resourcesTypes.premium, 451 * 10);
                tmp.relaxSlots.Add(tmpSlot5);

                allRelaxZones.Add(tmp);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Linear scan that returns the first farm with the id, or null after an error log, so callers
    /// must handle null.
    /// </summary>
    public Farm GetFarmByID(int id) {
        foreach (Farm tmpFarm in allFarms) {
            if (tmpFarm.GetModuleID() == id) {
                return tmpFarm;
            }
        }

        Debug.LogError("No Farm " + id);
        return null;
    }

    public CoinsCollector GetCoinsCollectorByID(int id) {
        foreach (CoinsCollector tmpCoinsColl in allCoinsCollectors) {
            if (tmpCoinsColl.GetModuleID() == id) {
                return tmpCoinsColl;
            }
        }

        Debug.LogError("No Coins Collector " + id);
        return null;
    }

    /// <summary>
    /// Returns the live list, so adding or removing through it changes this registry directly;
    /// GetFarms behaves the same.
    /// </summary>
    public List<CoinsCollector> GetCoinsCollectors() {
        return allCoinsCollectors;
    }

    public Home GetHomeByID(int id) {
        foreach (Home tmpHome in allHomes) {
            if (tmpHome.GetModuleID() == id) {
                return tmpHome;
            }
        }

        Debug.LogError("No Home " + id);
        return null;
    }

    public TrainCenter GetTraningCenterByID(int id) {
        foreach (TrainCenter tmpTC in allCenters) {
            if (tmpTC.GetModuleID() == id) {
                return tmpTC;
            }
        }

        Debug.LogError("No Traning Center " + id);
        return null;
    }

    public RelaxZone GetRelaxZoneByID(int id) {
        foreach (RelaxZone tmpTC in allRelaxZones) {
            if (tmpTC.GetModuleID() == id) {
                return tmpTC;
            }
        }

        Debug.LogError("No Relax Zone " + id);
        return null;
    }

    /// <summary>
    /// Gathers the ids of all modules of every kind, then tries 0, 1, 2 and so on up to the number
    /// of ids, and returns the first one not taken. For example, ids {0, 1, 3} give a count of 3,
    /// so candidates 0 to 3 are tried and 2 is returned, while ids {0, 1, 2} return 3.
    /// </summary>
    public int GetFreeID() {
        List<int> tmpIDS = new List<int>();
        foreach (CoinsCollector tmpCol in allCoinsCollectors) {
            tmpIDS.Add(tmpCol.GetModuleID());
        }

        foreach (Farm tmpFarm in allFarms) {
            tmpIDS.Add(tmpFarm.GetModuleID());
        }

        foreach (Home tmpHome in allHomes) {
            tmpIDS.Add(tmpHome.GetModuleID());
        }

        foreach (TrainCenter tmpTC in allCenters) {
            tmpIDS.Add(tmpTC.GetModuleID());
        }

        foreach (RelaxZone tmpRZ in allRelaxZones) {
            tmpIDS.Add(tmpRZ.GetModuleID());
        }


        Debug.Log("AllCounts " + tmpIDS.Count);
        for (int i = 0; i < tmpIDS.Count + 1; i++) {
            bool flag = false;
            foreach (int item in tmpIDS) {
                if (item == i) {
                    flag = true;
                    break;
                }
            }
            if (flag == false) {
                Debug.Log("Selected ID " + i);
                return i;
            }
        }

        Debug.LogError("Can't assign ID");
        return 999;
    }

    public List<Farm> GetFarms() {
        return allFarms;
    }

    /// <summary>
    /// Takes Module.modulesTypes, not Building.moduleTypes, and only the coinsCollector case
    /// searches; every other type returns false even when a module with that id exists.
    /// </summary>
    public bool IsModuleExist(Module.modulesTypes type, int id) {
        switch (type) {
            case Module.modulesTypes.coinsCollector:
                foreach (CoinsCollector tmpColl in allCoinsCollectors) {
                    if (tmpColl.GetModuleID() == id) {
                        return true;
                    }
                }
                return false;
            default:
                return false;
        }
    }
}
