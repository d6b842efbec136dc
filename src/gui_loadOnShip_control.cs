using UnityEngine;

public class gui_loadOnShip_control : MonoBehaviour {

    /// <summary>
    /// Empty constructor; Unity builds MonoBehaviours itself.
    /// </summary>
    public gui_loadOnShip_control()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
