/*
 * Spawns the prompt for a waypoint. The prefab is picked by selector type, placed at a fixed
 * offset from the gui_manager camera, parented to the camera object, then given its target and
 * started. HideButton can only remove the latest instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActiveButtonsControl : MonoBehaviour {
	[SerializeField]
	private GameObject passButton;
	[SerializeField]
	private List<GameObject> passButtons;
	[SerializeField]
	private GameObject attackButton;
	[SerializeField]
	private GameObject trickButton;

	GameObject activeButtonRender;

	public void CreateActiveButton(Transform targetObj,WaypointSelector.selectorTypes type){
		gui_manager gui = transform.parent.GetComponent<gui_manager> ();

		Vector3 correctPos = gui.GetCameraPos () + new Vector3 (6.5f, -1.5f, 0f);
		GameObject bp;
		if (type == WaypointSelector.selectorTypes.kick) {
			bp = attackButton;
		} else if (type == WaypointSelector.selectorTypes.trick) {
			bp = trickButton;
		} else {
			// Random.Range with ints excludes its upper bound, so three pass prefabs give an index
			// of 0 to 2. This branch needs at least one entry in the list.
			int chance = Random.Range (0, passButtons.Count);
			bp = passButtons [chance];
		}

		activeButtonRender = Instantiate (bp, correctPos, Quaternion.identity) as GameObject;
		activeButtonRender.transform.parent = gui.GetCameraObj ().transform;
		activeButtonRender.GetComponent<ActiveButtonLogic> ().SetTargetObj (targetObj);
		activeButtonRender.GetComponent<ActiveButtonLogic> ().StartLogic ();
	}

	public void HideButton(){
		Destroy (activeButtonRender);
	}
}
