/*
 * Opens a farm's recipe window, or shows the farm-opening tutorial instead while that tutorial is
 * not yet passed. Opening blocks the camera, raises priority and reports the farm window to the
 * parent's gui_manager. It then spawns the window near the camera, gives it the language control,
 * wires its close buttons and fills its list with the farm's recipes. The farm ID is kept so that
 * StartCrafting can pass it to FarmControl along with the chosen recipe before it closes the
 * window.
 */
using UnityEngine;

public class FarmGuiControl : MonoBehaviour {

	[SerializeField] private Transform dataObj;
	[SerializeField] private GameObject farmControl;

	[SerializeField] private GameObject farmWindow;
	private GameObject farmWindowRender;
	private Vector3 correctingPos = new Vector3 (-3.4f, 0, 15f);

	/// <summary>
	/// Stays -1 until a farm window has been opened, and is not reset on close.
	/// </summary>
	private int openedFarmID = -1;

	public void OpenFarm(int moduleID)
	{
		bool isOpeningTutFound = false;
		var allTuts = dataObj.GetComponentInChildren<UserTutorials>().GetAllTutorials();
		foreach (Tutorual tut in allTuts) {
			if (tut.GetTutorialType () == Tutorual.tutorialTypes.farmOpening && !tut.IsPassed ()) {
				isOpeningTutFound = true;
				break;
			}
		}

		if (isOpeningTutFound) {
			TutorialsGUIControl tutorialControl = transform.parent.GetComponentInChildren<TutorialsGUIControl> ();
			tutorialControl.ShowTutorial (Tutorual.tutorialTypes.farmOpening);
			// No window is created in this case, so farmWindowRender and openedFarmID keep their
			// earlier values.
			return;
		}

		gui_manager guiController = transform.parent.GetComponent<gui_manager> ();
		guiController.BlockCamera (true);
		guiController.IncreasePriority ();
		guiController.WindowOpened (gui_manager.windowTypes.farm);

		farmWindowRender = Instantiate (farmWindow, 
			guiController.GetCameraPos() + correctingPos, Quaternion.identity) as GameObject;
		farmWindowRender.transform.parent = gameObject.transform;
		farmWindowRender.GetComponent<LangInit> ().SetLangControl (guiController.GetLangControl());

		Transform[] allGuiTransforms = farmWindowRender.GetComponentsInChildren<Transform> ();
		foreach (Transform gui in allGuiTransforms) {
			if (gui.gameObject.name == "close") {
				tk2dButtonOneSprite closeButton = gui.gameObject.GetComponent<tk2dButtonOneSprite> ();
				closeButton.messageName = "CloseFarm";
				closeButton.targetObject = gameObject;
			}
		}

		UserModules allModules = dataObj.GetComponentInChildren<UserModules> ();
		farmWindowRender.GetComponent<GuiFarmScrollControl> ().ShowOrders (allModules.GetFarmByID (moduleID).allReciles);
		openedFarmID = moduleID;
	}

	public void CloseFarm()
	{
		gui_manager guiController = transform.parent.GetComponent<gui_manager> ();
		guiController.WindowClosed (gui_manager.windowTypes.farm);
		Destroy (farmWindowRender);
	}

	public void StartCrafting(int recipeID)
	{
		FarmControl farm = farmControl.GetComponent<FarmControl> ();
		farm.StartCrafting (recipeID, openedFarmID);
		CloseFarm ();
	}
}
