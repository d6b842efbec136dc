/*
 * Holds a building's id, module id, module type and cell, and derives its footprint size and an x
 * position from them. Size comes from a fixed table keyed by module type, and GetPosition puts the
 * building at the middle of that footprint, measured from its cell.
 */
using UnityEngine;

public class Building : MonoBehaviour {

    private int id;
    private Vector3 position;
    private int moduleID;
    public enum moduleTypes {coinsCollector, farm, home, trainingCenter, gym, field, school, academy, relaxZone, recruitingCenter, unassigned};
    private moduleTypes moduleType;
    private int cellID;

	/// <summary>
	/// This constructor leaves cellID at 0, so GetPosition then measures from cell 0.
	/// </summary>
	public Building(int id, int moduleID, moduleTypes moduleType, Vector3 position)
    {
        this.id = id;
        this.moduleID = moduleID;
        this.moduleType = moduleType;
        this.position = position;
    }

    public Building(int id, int moduleID, moduleTypes moduleType, int cellID)
    {
        this.id = id;
        this.moduleID = moduleID;
        this.moduleType = moduleType;
        this.cellID = cellID;
    }

    public int GetBuildingID()
    {
        return this.id;
    }

    public int GetModuleID()
    {
        return this.moduleID;
    }

    public moduleTypes GetModuleType()
    {
        return this.moduleType;
    }

    public Vector3 GetPosition()
    {
        // Integer division halves the size before it is added: a home (size 7) at cell 10 gives 10
        // + 3 = 13, not 13.5; y and z are always 0.
        float tmp = cellID + GetSize()/2;
        return new Vector3(tmp, 0, 0);
    }

    public int GetCellID()
    {
        return cellID;
    }

    public void SetPosition(Vector3 position)
    {
        this.position = position;
    }

    public int GetSize()
    {
        // Types missing from the chain, such as gym or unassigned, log an error and return 0.
        int tmp = 0;
        if (moduleType == moduleTypes.coinsCollector)
            tmp = 8;
        else if (moduleType == moduleTypes.farm)
            tmp = 9;
        else if (moduleType == moduleTypes.home)
            tmp = 7;
        else if (moduleType == moduleTypes.trainingCenter)
            tmp = 9;
        else if (moduleType == moduleTypes.relaxZone)
            tmp = 9;
        else if (moduleType == moduleTypes.recruitingCenter)
            tmp = 9;
        else
            Debug.LogError("No size for that type");
        return tmp;
    }

    public void SetCell(int tmpCellID)
    {
        cellID = tmpCellID;
    }

}
