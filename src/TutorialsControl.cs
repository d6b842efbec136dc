using UnityEngine;

/// <summary>
/// Shows the tutorials the club has reached: an unpassed tutorial whose requirement the cups meet.
/// The window openers show their own tutorials (TutorialsGUIControl.ShowTutorial).
/// </summary>
public class TutorialsControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	public void CheckForTutorial(){
		int cups = dataObj.GetComponentInChildren<Users_resources>().GetResourceValue(Resource.resourcesTypes.cups);
		TutorialsGUIControl tutorialsGui = transform.parent.GetComponentInChildren<TutorialsGUIControl>();

		foreach(Tutorual tutorial in dataObj.GetComponentInChildren<UserTutorials>().GetAllTutorials()){
			if(!tutorial.IsPassed() && tutorial.GetRequirement() <= cups){
				tutorialsGui.ShowTutorial(tutorial.GetTutorialType());
			}
		}
	}
}
