using UnityEngine;

/// <summary>
/// Holds four set objects, and no behaviour is attached.
/// </summary>
public class greenroadGenerate : MonoBehaviour
{
    public GameObject set01;
    public GameObject set02;
    public GameObject set03;
    public GameObject set04;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
}
