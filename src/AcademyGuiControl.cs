/*
 * Shows and removes the academy window. OpenAcademy blocks the camera and raises priority on the
 * parent's gui_manager, then spawns the window at the camera position plus an offset. It wires the
 * window's "close" buttons to CloseAcademy here and hands the players from dataObj to the window's
 * scroll list. CloseAcademy undoes the block and priority and destroys the window that OpenAcademy
 * stored.
 */
using UnityEngine;

public class AcademyGuiControl : MonoBehaviour {

	[SerializeField] private Transform dataObj;
	[SerializeField] private Transform academyControl;

	[SerializeField] private GameObject academyWindow;
	private GameObject academyWindowRender;
	private Vector3 correctingPos = new Vector3 (-3.4f, 0, 15f);

	public void OpenAcademy(int moduleID)
	{
		gui_manager guiController = transform.parent.GetComponent<gui_manager> ();
		guiController.BlockCamera (true);
		guiController.IncreasePriority ();

		academyWindowRender = Instantiate (academyWindow, 
			guiController.GetCameraPos() + correctingPos, Quaternion.identity) as GameObject;
		academyWindowRender.transform.parent = gameObject.transform;
			
		Transform[] allGuiTransforms = academyWindowRender.GetComponentsInChildren<Transform> ();
		foreach (Transform gui in allGuiTransforms) {
			if (gui.gameObject.name == "close") {
				tk2dButtonOneSprite closeButton = gui.gameObject.GetComponent<tk2dButtonOneSprite> ();
				// The button calls this object by method name, so renaming CloseAcademy stops the
				// window from closing.
				closeButton.messageName = "CloseAcademy";
				closeButton.targetObject = gameObject;
			}
		}

		UserPlayers allPlayers = dataObj.GetComponentInChildren<UserPlayers> ();
		academyWindowRender.GetComponent<GuiAcademyScrollControl> ().ShowOrders (allPlayers.GetAllPlayers());
	}

	public void CloseAcademy()
	{
		gui_manager guiController = transform.parent.GetComponent<gui_manager> ();
		guiController.BlockCamera (false);
		guiController.DecreasePriority();
		Destroy (academyWindowRender);
	}


	public void StartAcademy(int playerID){
		Debug.Log ("Code for start academy");
	}
}
