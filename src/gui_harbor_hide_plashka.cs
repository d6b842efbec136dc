using UnityEngine;

/// <summary>
/// Hides this object once its world y drops below -3; it is not reactivated here.
/// </summary>
public class gui_harbor_hide_plashka : MonoBehaviour {
	
	private float pos;
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.position.y < -3)
		{
			gameObject.SetActive(false);
		}
	}
}
