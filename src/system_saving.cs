/*
 * Declares home and shop scene flags and controller fields, while Start, Load and Save have empty
 * bodies.
 */
using UnityEngine;

public class system_saving : MonoBehaviour {

    public bool homeScene;
    public bool shopScene;

    controlScript cS;
    shop_control s_cS;

	// Use this for initialization
	void Start () {
	    
	}

    void Load()
    {
        
    }

    void Save()
    {
    }
}
