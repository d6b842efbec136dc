using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the buildings on the map; each new building takes the next building id.
/// </summary>
public class UserBuildings : MonoBehaviour {
    public List<Building> allBuildingsOnMap = new List<Building>();

    public void AddBuilding(int moduleID, Building.moduleTypes type, int cellID) {
        allBuildingsOnMap.Add(new Building(allBuildingsOnMap.Count, moduleID, type, cellID));
    }
}
