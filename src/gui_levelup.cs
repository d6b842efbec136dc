using UnityEngine;

public class gui_levelup : MonoBehaviour {

    /// <summary>
    /// Empty constructor; Unity builds MonoBehaviours itself.
    /// </summary>
    public gui_levelup()
    {
    }
	
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
