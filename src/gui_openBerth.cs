/*
 * OpenBerth starts every child baloon_fly flying and sets the berth at berthID to not closed in
 * controlScript. It then calls RemoveNotif with berthID and 1; berthID must be set from its -1
 * default first.
 */
using UnityEngine;

public class gui_openBerth : MonoBehaviour {

	private controlScript cS;

	public int berthID = -1;

	// Use this for initialization
	void Start () {
	
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OpenBerth ()
	{
		
		Component [] b = (GetComponentsInChildren<baloon_fly>());
		foreach (baloon_fly r in b)
		{
			r.startFly = true;
		}
		
		cS.list_berths[berthID].isClosed = false;
		
		icon_notifs icon_control = cS.gameObject.GetComponent<icon_notifs>();
		icon_control.RemoveNotif(berthID, 1);
	}


}
