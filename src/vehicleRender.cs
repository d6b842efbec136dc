using UnityEngine;

/// <summary>
/// Links a vehicle id to the scene object that shows it.
/// </summary>
public class vehicleRender
{
    public int id;
    public GameObject renderedObj;

    public vehicleRender(int id, GameObject obj)
    {
        this.id = id;
        renderedObj = obj;
    }
}
