using UnityEngine;

/// <summary>
/// The render object drawn for a building module.
/// </summary>
public class BuildingsInfo {
    public GameObject render;
    public int moduleID;

    public BuildingsInfo(GameObject render, int moduleID) {
        this.render = render;
        this.moduleID = moduleID;
    }
}
