using UnityEngine;
using UnityEngine.UI;

// In-app-Purchase 소스
using UnityEngine.Purchasing;

/// <summary>
/// Unity calls Start and Update by name; both are currently empty.
/// </summary>
public class AcademyControl : MonoBehaviour {

    /// <summary>
    /// Assigned in the Inspector; remains null if left unset.
    /// </summary>
    [SerializeField]
    Transform dataObj;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	}
}
