using UnityEngine;

/// <summary>
/// An empty behaviour with no fields and no per-frame logic.
/// </summary>
public class greenroadStuff : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
}
