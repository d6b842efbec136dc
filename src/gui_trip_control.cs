/*
 * On start, points the buttons under this object at the GUIControl object and syncs each child
 * tagged tripPlace with the _Control object. A place is passed true only while curUnlockCount is
 * at most maxUnlockCount, and each true result from SyncPlace raises the count. With the default
 * of 2, up to three places can sync as unlocked, and the later ones in GetComponentsInChildren
 * order get false.
 */
using UnityEngine;

public class gui_trip_control : MonoBehaviour
{
	private int curUnlockCount;
	[SerializeField] private int maxUnlockCount = 2;
	// Use this for initialization
	void Start () {
		var cObj = GameObject.Find("_Control");
		GameObject guiObj = GameObject.Find("GUIControl");
		var children = GetComponentsInChildren<Transform>();
		foreach(var child in children)
		{
			var parent = this.gameObject.transform;
			child.transform.parent = parent;
			
			if(child.tag == "tripPlace")
			{
				var syncPl = child.gameObject.GetComponent<syncTripInfo>();
				syncPl.SetCachedObj(cObj);
				if(curUnlockCount <= maxUnlockCount)
				{
					if(syncPl.SyncPlace(true)){curUnlockCount++;}
				}
				else syncPl.SyncPlace(false);

				var bt = child.gameObject.GetComponent<tk2dButtonParam>();
				bt.targetObject = guiObj;

			}
			else if(child.gameObject.name == "102cargo_storage")
			{
				var pKr = child.gameObject.GetComponent<tk2dButtonParam>();
				pKr.targetObject = guiObj;
			}
			else if(child.gameObject.name == "close")
			{
				var pKr = child.gameObject.GetComponent<tk2dButtonParam>();
				pKr.targetObject = guiObj;
			}
		}
	}
}
