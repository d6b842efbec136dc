/*
 * Spawns a clickable icon for an action offer and points its tk2d button back at this object.
 */
using UnityEngine;

public class ActionsViewControl : MonoBehaviour {

	[SerializeField]
	private GameObject starterPack;
	[SerializeField]
	private GameObject starterIcon;
	private GameObject actionRender;
	private GameObject actionIcon;

	private Vector3 iconPos = new Vector3 (0f,0f,0f);

	public void ShowAction(ActionOffer.actionTypes type){
	}

	public void ShowIcon(ActionOffer.actionTypes type, int timer){
		// The starter icon prefab is used for any type and is placed at the world origin.
		actionRender = (GameObject)Instantiate(starterIcon,iconPos,Quaternion.identity);
		tk2dButtonOneSprite action = actionRender.GetComponent<tk2dButtonOneSprite>();
		// A tap calls ShowAction on this GameObject, with param holding the action type's integer
		// value.
		action.messageName = "ShowAction";
		action.targetObject = gameObject;
		action.param = (int)type;
	}

}
