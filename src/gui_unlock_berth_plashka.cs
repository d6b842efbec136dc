/*
 * Unlocks a berth by index: it charges res_bux five per level between the berth's unlock level and
 * the player's level, marks the berth unlocked, and rewrites the child texts and the place button
 * so it sends BuildBerth with the berth ID.
 */
using UnityEngine;

public class gui_unlock_berth_plashka : MonoBehaviour
{
	private controlScript cS;
	
	void UnlockPlashka(int berthNum)
	{
		cS = GameObject.Find("_Control").GetComponent<controlScript>();

		// With unlock_level 8 and res_level 5, the charge is (8 - 5) * 5 = 15.
		cS.res_bux -= (cS.list_allberths[berthNum].unlock_level - cS.res_level)*5;
		cS.list_allberths[berthNum].unlocked = true;
		var children = GetComponentsInChildren<Transform>();
		foreach (var child in children)
		{
			if(child.gameObject.name == "discription")
			{
				var scr = child.GetComponent<tk2dTextMesh>();
				scr.text = cS.list_allberths[berthNum].description;
				scr.textureGradient = 3;
			}
			if(child.gameObject.name == "button")
			{
				var scr2 = child.GetComponent<tk2dTextMesh>();
				scr2.text = "Place";

			}
			if(child.gameObject.name == "place")
			{
				var scr2 = child.GetComponent<tk2dButtonParam>();
				scr2.targetObject = GameObject.Find("_GUIControl");
				scr2.messageName = "BuildBerth";
				scr2.param = cS.list_allberths[berthNum].id;
			}
		}
	}
}
