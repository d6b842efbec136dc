using UnityEngine;

/// <summary>
/// Tutorial window: tutorials wait in UserTutorials.tutorialStack and open through gui_manager's
/// queue, one at a time. Each is a few pages of text; closing the last page marks it passed and saves
/// it.
/// </summary>
public class TutorialsGUIControl : MonoBehaviour {

	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private GameObject tutorialWindow;

	private GameObject tutorialRender;
	private Vector3 correctingPos = new Vector3(0f, 0f, 15f);

	private Tutorual.tutorialTypes currentType;
	private int currentPage;

	/// <summary>
	/// Language keys of the pages, in the order of Tutorual.tutorialTypes.
	/// </summary>
	private static readonly string[][] pages = {
		new string[] { "tutor_welcome1", "tutor_welcome2", "tutor_welcome3", "tutor_welcome4", "tutor_welcome5" },
		new string[] { "tutor_farmintro", "tutor_farmintro2" },
		new string[] { "tutor_relaxinfo", "tutor_relaxinfo2" },
		new string[] { "tutor_selector", "tutor_selector2" },
		new string[] { "tutor_team", "tutor_team2", "tutor_team3" },
		new string[] { "tutor_tc", "tutor_tc2" },
		new string[] { "tutor_friendly", "tutor_friendly2" },
		new string[] { "tutor_story", "tutor_story2" }
	};

	/// <summary>
	/// Queues the tutorial; a tutorial already waiting is not queued twice.
	/// </summary>
	public void ShowTutorial(Tutorual.tutorialTypes type){
		UserTutorials userTutorials = dataObj.GetComponentInChildren<UserTutorials>();
		if(userTutorials.tutorialStack.Contains(type)){
			return;
		}
		userTutorials.AddTutorialInStack(type);
		transform.parent.GetComponent<gui_manager>().TryOpenWindow(gui_manager.windowTypes.tutorial);
	}

	/// <summary>
	/// Opens the head of the queue (gui_manager.OpenWindow).
	/// </summary>
	public void StartCurrentTutorial(){
		gui_manager gui = transform.parent.GetComponent<gui_manager>();
		gui.BlockCamera(true);
		gui.IncreasePriority();
		gui.WindowOpened(gui_manager.windowTypes.tutorial);

		currentType = dataObj.GetComponentInChildren<UserTutorials>().tutorialStack[0];
		currentPage = 0;

		tutorialRender = Instantiate(tutorialWindow, gui.GetCameraPos() + correctingPos, Quaternion.identity) as GameObject;
		tutorialRender.transform.parent = gameObject.transform;
		tutorialRender.GetComponent<LangInit>().SetLangControl(gui.GetLangControl());

		foreach(Transform t in tutorialRender.GetComponentsInChildren<Transform>()){
			if(t.gameObject.name == "next"){
				tk2dButtonOneSprite button = t.gameObject.GetComponent<tk2dButtonOneSprite>();
				button.messageName = "NextPage";
				button.targetObject = gameObject;
			}
		}

		ShowPage();
	}

	public void NextPage(){
		currentPage++;
		if(currentPage < pages[(int)currentType].Length){
			ShowPage();
		} else {
			CloseTutorial();
		}
	}

	private void ShowPage(){
		langControl lang = transform.parent.GetComponent<gui_manager>().GetLangControl();
		foreach(Transform t in tutorialRender.GetComponentsInChildren<Transform>()){
			if(t.gameObject.name == "text"){
				t.GetComponent<tk2dTextMesh>().text = lang.GetKeyValue(pages[(int)currentType][currentPage]);
			}
		}
	}

	/// <summary>
	/// The window closes last, so gui_manager opens the next queued window after the tutorial is
	/// off the queue.
	/// </summary>
	private void CloseTutorial(){
		UserTutorials userTutorials = dataObj.GetComponentInChildren<UserTutorials>();
		foreach(Tutorual tutorial in userTutorials.GetAllTutorials()){
			if(tutorial.GetTutorialType() == currentType){
				tutorial.SetPassed();
			}
		}
		transform.parent.parent.GetComponentInChildren<SaveControl>().SaveTutorial(currentType);
		userTutorials.RemoveTutorial();

		Destroy(tutorialRender);
		transform.parent.GetComponent<gui_manager>().WindowClosed(gui_manager.windowTypes.tutorial);
	}
}
