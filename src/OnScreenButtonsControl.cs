/*
 * Creates four on-screen buttons for friendly matches, tournament, team and shop, and routes each
 * press to the matching GUI component found under the same parent. The buttons are parented to the
 * GUI camera object, so they keep their place on screen as it moves. The handlers look up
 * MatchesGuiSelector, StoryMatchesGUI, TeamSelectorGUI and ShopGuiControl by type on each press.
 */
using UnityEngine;

public class OnScreenButtonsControl : MonoBehaviour {

	[SerializeField]
	private Transform sceneControl;
	
	[SerializeField]
	private GameObject friendlyMatches;

	[SerializeField]
	private GameObject tournamentMatches;

	[SerializeField]
	private GameObject teamPrefab;

	[SerializeField]
	private GameObject shopPrefab;

	private GameObject friendlyRender;
	private GameObject tournamentMatchesRender;
	private GameObject teamRender;
	private GameObject shopRender;

	/// <summary>
	/// Offsets from the camera position: the two match buttons sit at positive x, team and shop
	/// mirror them at negative x, and all four share the same y and z.
	/// </summary>
	private Vector3 friendlyPos = new Vector3(2.7f,-3,5);
	private Vector3 tournamentPos = new Vector3(4f,-3,5);
	private Vector3 teamPos = new Vector3(-2.7f,-3,5);
	private Vector3 shopPos = new Vector3(-4,-3,5);
	
	public void CreateOnScreenButtons(){

		gui_manager gui = transform.parent.GetComponent<gui_manager>();

		// Each button is given the name of a method on this component and this object as its
		// target, which is how a press reaches OpenFriendly and the other handlers below.
		friendlyRender = (GameObject) GameObject.Instantiate(friendlyMatches, (friendlyPos + gui.GetCameraPos()) , Quaternion.identity );
		friendlyRender.transform.parent = gui.GetCameraObj().transform;
		tk2dButtonOneSprite friendlyButton = friendlyRender.GetComponent<tk2dButtonOneSprite>();
		friendlyButton.messageName = "OpenFriendly";
		friendlyButton.targetObject = gameObject;

		tournamentMatchesRender = (GameObject) GameObject.Instantiate(tournamentMatches, (tournamentPos + gui.GetCameraPos()) , Quaternion.identity );
		tournamentMatchesRender.transform.parent = gui.GetCameraObj().transform;
		tk2dButtonOneSprite tournamentButton = tournamentMatchesRender.GetComponent<tk2dButtonOneSprite>();
		tournamentButton.messageName = "OpenTournament";
		tournamentButton.targetObject = gameObject;

		teamRender = (GameObject) GameObject.Instantiate(teamPrefab, (teamPos + gui.GetCameraPos()) , Quaternion.identity );
		teamRender.transform.parent = gui.GetCameraObj().transform;
		tk2dButtonOneSprite teamButton = teamRender.GetComponent<tk2dButtonOneSprite>();
		teamButton.messageName = "ViewTeam";
		teamButton.targetObject = gameObject;

		shopRender = (GameObject) GameObject.Instantiate(shopPrefab, (shopPos + gui.GetCameraPos()) , Quaternion.identity );
		shopRender.transform.parent = gui.GetCameraObj().transform;
		tk2dButtonOneSprite shopButton = shopRender.GetComponent<tk2dButtonOneSprite>();
		shopButton.messageName = "OpenShop";
		shopButton.targetObject = gameObject;



	}

	public void OpenFriendly(){
		transform.parent.GetComponentInChildren<MatchesGuiSelector>().OpenMatchSelector();
	}

	public void OpenTournament(){
		Debug.Log("Tournament is opened");
		transform.parent.GetComponentInChildren<StoryMatchesGUI>().OpenStoryMatches();
	}

	public void ViewTeam(){
		Debug.Log("Code for view team");
		// This button always opens the team view in the casual state.
		transform.parent.GetComponentInChildren<TeamSelectorGUI>().OpenTeam(TeamSelectorGUI.windowStates.casual );
	}
	
	public void OpenShop(){
		Debug.Log("Code for OpenShop");
		transform.parent.GetComponentInChildren<ShopGuiControl>().OpenShop();
	}

}
