/*
 * Opens and drives the team lineup window. OpenTeam records the window state and shows an unpassed
 * myTeam tutorial instead if there is one. Otherwise it registers the window, instantiates the
 * prefab near the camera and wires children by name, keeping either the help or the attention text
 * depending on the state. CustomizePlayers binds each slot button to ShowGoalkeepers, ShowDefence,
 * ShowMiddle or ShowForwards with a slot index and fills in the slot's plate. A slot handler
 * records selectedPos and lists free players of that role in the scroll control. SetPlayer then
 * applies the chosen ID at selectedPos through TeamControl and redraws the slots and rating.
 */
using UnityEngine;

public class TeamSelectorGUI : MonoBehaviour {


	/// <summary>
	/// casual keeps the "help" hint, and tiredPlayer keeps the "attention" hint instead.
	/// </summary>
	public enum windowStates {casual, tiredPlayer};

	[SerializeField] private Transform dataObj;
	[SerializeField] private Transform teamControl;
	[SerializeField] private GameObject teamSelectorPrefab;

	
	/// <summary>
	/// Added to the camera position; a camera at (5, 0, -10) places the window at (1.6, 0, 5).
	/// </summary>
	private Vector3 correctingPos = new Vector3(-3.4f, 0.0f, 15.0f);

	private GameObject teamSelectorRender;
	/// <summary>
	/// Written by the slot handlers and read by SetPlayer, so a slot must be picked before
	/// SetPlayer is called.
	/// </summary>
	private Player.fieldPositions selectedPos;

	/// <summary>
	/// Each field is assigned only when OpenTeam runs in the matching state. The handlers below
	/// check state before touching them.
	/// </summary>
	private Transform helpText;
	private Transform attentionText;

	private windowStates state;

	public void OpenTeam(windowStates state)
	{
		// The state is stored before the tutorial check, so it changes even when the tutorial is
		// shown in place of the window.
		this.state = state;
		UserTutorials ut = dataObj.GetComponentInChildren<UserTutorials>();
		//Check for tutorial my team ready
		bool teamReady = false;
		foreach (var t in ut.GetAllTutorials())
		{
			if (t.GetTutorialType() == Tutorual.tutorialTypes.myTeam && !t.IsPassed())
			{
				teamReady = true;
				break;
			}
		}
		if (teamReady)
		{
			TutorialsGUIControl tu = (transform.parent.GetComponentInChildren<TutorialsGUIControl>());
			tu.ShowTutorial(Tutorual.tutorialTypes.myTeam);
		}
		else
		{

			gui_manager gm = transform.parent.GetComponent<gui_manager>();
			gm.BlockCamera(true);
			gm.IncreasePriority();
			gm.WindowOpened(gui_manager.windowTypes.teamSelector);

			teamSelectorRender = (GameObject)Instantiate(teamSelectorPrefab, gm.GetCameraPos() + correctingPos, Quaternion.identity);
			teamSelectorRender.transform.parent = gameObject.transform;

			//Init localization
			teamSelectorRender.GetComponent<LangInit>().SetLangControl(gm.GetLangControl());

			teamSelectorRender.GetComponent<GuiTeamScrollControl>().SetDataObj(dataObj);

			//Set closing button
			Transform[] renderedObjects = teamSelectorRender.GetComponentsInChildren<Transform>();
			foreach (Transform curObj in renderedObjects)
			{
				if (curObj.gameObject.name == "close")
				{
					tk2dButtonOneSprite but = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
					but.messageName = "CloseTeam";
					but.targetObject = gameObject;
				}
				if (curObj.gameObject.name == "power")
				{
					UsersTeam ut1 = dataObj.GetComponentInChildren<UsersTeam>();
					tk2dTextMesh but = curObj.gameObject.GetComponent<tk2dTextMesh>();
					but.text = ut1.GetRating().ToString();
				}
				// Each hint is kept for its own state and deactivated in the other, so only one of
				// them can appear.
				if (curObj.gameObject.name == "help" && state == windowStates.casual)
				{
					helpText = (curObj.gameObject.transform);
				}
				else if (curObj.gameObject.name == "help" && state == windowStates.tiredPlayer)
				{
					curObj.gameObject.SetActive(false);
				}
				if (curObj.gameObject.name == "attention" && state == windowStates.tiredPlayer)
				{
					attentionText = (curObj.gameObject.transform);
				}
				else if (curObj.gameObject.name == "attention" && state == windowStates.casual)
				{
					curObj.gameObject.SetActive(false);
				}
			}

			// ShowPlayers lays out the formation before CustomizePlayers fills the slots found in
			// the rendered hierarchy.
			ShowPlayers();
			CustomizePlayers();
		}
	}

	public void ShowPlayers()
	{
		Team.formationTypes currentFormation = dataObj.GetComponentInChildren<UsersTeam>().GetTeamFormation();
		// Only the _442 formation is drawn; any other formation leaves the formation view
		// untouched.
		switch (currentFormation)
		{
			case Team.formationTypes._442:
				teamSelectorRender.GetComponent<FormationViewControl>().ShowFormation(currentFormation);
				break;
			default:
				break;
		}
	}

	public void CustomizePlayers()
	{	
		UsersTeam ut = dataObj.GetComponentInChildren<UsersTeam>();
		Team userTeam = ut.GetTeam();
		UserPlayers up = dataObj.GetComponentInChildren<UserPlayers>();

		Transform[] renderedObjects = teamSelectorRender.GetComponentsInChildren<Transform>();
		// Each slot is found by its child name, and param carries the slot index to the handler
		// named in messageName.
		foreach (Transform curObj in renderedObjects)
		{
			if (curObj.gameObject.name == "goalkeeper")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowGoalkeepers";
				buttonObj.param = 0;
				buttonObj.targetObject = gameObject;
				// Whatever GetPlayerByID returns is passed on, and CustomizePlayer treats a player
				// ID of -1 as an empty slot.
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetGk()));
			}
			if (curObj.gameObject.name == "def0")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowDefence";
				buttonObj.param = 0;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetDefLine(0)));
			}
			if (curObj.gameObject.name == "def1")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowDefence";
				buttonObj.param = 1;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetDefLine(1)));
			}
			if (curObj.gameObject.name == "def2")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowDefence";
				buttonObj.param = 2;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetDefLine(2)));
			}
			if (curObj.gameObject.name == "def3")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowDefence";
				buttonObj.param = 3;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetDefLine(3)));
			}
			if (curObj.gameObject.name == "mid0")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowMiddle";
				buttonObj.param = 0;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetMidLine(0)));
			}
			if (curObj.gameObject.name == "mid1")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowMiddle";
				buttonObj.param = 1;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetMidLine(1)));
			}
			if (curObj.gameObject.name == "mid2")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowMiddle";
				buttonObj.param = 2;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetMidLine(2)));
			}
			if (curObj.gameObject.name == "mid3")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowMiddle";
				buttonObj.param = 3;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetMidLine(3)));
			}
			if (curObj.gameObject.name == "atk0")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowForwards";
				buttonObj.param = 0;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetAtkLine(0)));
			}
			if (curObj.gameObject.name == "atk1")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowForwards";
				buttonObj.param = 1;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetAtkLine(1)));
			}
			if (curObj.gameObject.name == "atk2")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowForwards";
				buttonObj.param = 2;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetAtkLine(2)));
			}
			if (curObj.gameObject.name == "atk3")
			{
				tk2dButtonOneSprite buttonObj = curObj.gameObject.GetComponent<tk2dButtonOneSprite>();
				buttonObj.messageName = "ShowForwards";
				buttonObj.param = 3;
				buttonObj.targetObject = gameObject;
				CustomizePlayer(curObj, up.GetPlayerByID(userTeam.GetAtkLine(3)));
			}
		}
	}

	public void UpdateRating()
	{
		Transform[] renderedObjects = teamSelectorRender.GetComponentsInChildren<Transform>();
		foreach (Transform curObj in renderedObjects)
		{
			// Only the first "power" child is updated before the loop stops.
			if (curObj.gameObject.name == "power")
			{
				UsersTeam ut1 = dataObj.GetComponentInChildren<UsersTeam>();
				tk2dTextMesh but = curObj.gameObject.GetComponent<tk2dTextMesh>();
				but.text = ut1.GetRating().ToString();
				break;
			}
		}
	}

	public void ShowHelpText(bool show)
	{
		helpText.gameObject.SetActive(show);
	}

	public void ShowAttention(bool show)
	{
		attentionText.gameObject.SetActive(show);
	}

	/// <summary>
	/// Flow after a pick: change the player at selectedPos, hide the list, redraw every slot and
	/// the rating, and refresh the resource panel. Only the casual help text is restored; in the
	/// tiredPlayer state the attention text stays hidden.
	/// </summary>
	public void SetPlayer(int playerID)
	{
		TeamControl tc = teamControl.GetComponentInChildren<TeamControl>();
		tc.ChangePlayer(playerID, selectedPos);
		GuiTeamScrollControl gc = teamSelectorRender.GetComponent<GuiTeamScrollControl>();
		gc.HideOrders();
		CustomizePlayers();
		UpdateRating();
		if (state == windowStates.casual)
		{
			ShowHelpText(true);
		}
		
		transform.parent.GetComponentInChildren<ResourcePanelGUIControl>().UpdateResourcePanel();
	}

	public void ShowDefence(int position)
	{
		// The index maps to a defender position; any other value leaves selectedPos as it was.
		switch (position)
		{
			case 0:
				selectedPos = Player.fieldPositions.def0;
				break;
			case 1:
				selectedPos = Player.fieldPositions.def1;
				break;
			case 2:
				selectedPos = Player.fieldPositions.def2;
				break;
			case 3:
				selectedPos = Player.fieldPositions.def3;
				break;
		}
		Debug.Log("Setting Defender");

		// The state's hint is hidden while the player list is shown.
		if (state == windowStates.casual)
		{
			ShowHelpText(false);
		}
		else if (state == windowStates.tiredPlayer)
		{
			ShowAttention(false);
		}
	
		UserPlayers up = dataObj.GetComponentInChildren<UserPlayers>();
		GuiTeamScrollControl gc = teamSelectorRender.GetComponent<GuiTeamScrollControl>();
		TeamControl tc = teamControl.GetComponent<TeamControl>();
		// TeamControl supplies the free defenders, and the scroll control displays them as the
		// choices for this slot.
		gc.ShowOrders(tc.GetFreePlayers(Player.positionTypes.defender));
	}  

	public void ShowMiddle(int position)
	{
		switch (position)
		{
			case 0:
				selectedPos = Player.fieldPositions.mid0;
				break;
			case 1:
				selectedPos = Player.fieldPositions.mid1;
				break;
			case 2:
				selectedPos = Player.fieldPositions.mid2;
				break;
			case 3:
				selectedPos = Player.fieldPositions.mid3;
				break;
		}
		Debug.Log("Setting Middle");

		if (state == windowStates.casual)
		{
			ShowHelpText(false);
		}
		else if (state == windowStates.tiredPlayer)
		{
			ShowAttention(false);
		}

		UserPlayers up = dataObj.GetComponentInChildren<UserPlayers>();
		GuiTeamScrollControl gc = teamSelectorRender.GetComponent<GuiTeamScrollControl>();
		TeamControl tc = teamControl.GetComponent<TeamControl>();
		gc.ShowOrders(tc.GetFreePlayers(Player.positionTypes.midfielder));
	}

	public void ShowForwards(int position)
	{
		// Only indices 0 and 1 are mapped; any other value leaves selectedPos as it was.
		switch (position)
		{
			case 0:
				selectedPos = Player.fieldPositions.atk0;
				break;
			case 1:
				selectedPos = Player.fieldPositions.atk1;
				break;
		}
		Debug.Log("Setting forward");

		if (state == windowStates.casual)
		{
			ShowHelpText(false);
		}
		else if (state == windowStates.tiredPlayer)
		{
			ShowAttention(false);
		}

		UserPlayers up = dataObj.GetComponentInChildren<UserPlayers>();
		GuiTeamScrollControl gc = teamSelectorRender.GetComponent<GuiTeamScrollControl>();
		TeamControl tc = teamControl.GetComponent<TeamControl>();
		gc.ShowOrders(tc.GetFreePlayers(Player.positionTypes.forward));
	}  
	
	public void ShowGoalkeepers()
	{
		// There is a single goalkeeper slot, so no index is needed.
		selectedPos = Player.fieldPositions.gk0;
		Debug.Log("Setting Goalkeeper");

		if (state == windowStates.casual)
		{
			ShowHelpText(false);
		}
		else if (state == windowStates.tiredPlayer)
		{
			ShowAttention(false);
		}

		UserPlayers up = dataObj.GetComponentInChildren<UserPlayers>();
		GuiTeamScrollControl gc = teamSelectorRender.GetComponent<GuiTeamScrollControl>();
		TeamControl tc = teamControl.GetComponent<TeamControl>();
		gc.ShowOrders(tc.GetFreePlayers(Player.positionTypes.goalkeeper));
	}

	public void CloseTeam()
	{
		gui_manager gm = transform.parent.GetComponent<gui_manager>();
		// The window is unregistered before the rendered prefab is destroyed.
		gm.WindowClosed(gui_manager.windowTypes.teamSelector);

		Destroy(teamSelectorRender);
	}

	/// <summary>
	/// Fills one slot's rendering. The plate is shown unless the player's ID is -1, and the title,
	/// level, energy and icon are taken from the player.
	/// </summary>
	private void CustomizePlayer(Transform playerRender, Player player)
	{
		Transform[] renderedObjects = playerRender.GetComponentsInChildren<Transform>();
		foreach (Transform curObj in renderedObjects)
		{
			// An ID of -1 hides the plate; the loop stops at the first "plashka" child either way.
			if (curObj.gameObject.name == "plashka" && player.GetPlayerID() == -1)
			{
				curObj.GetComponent<TeamPlayerViewControl>().Show(false);
				break;
			}
			if (curObj.gameObject.name == "plashka")
			{
				curObj.GetComponent<TeamPlayerViewControl>().Show(true);
				break;
			}

		}

		foreach (Transform curObj in playerRender.GetComponentsInChildren<Transform>())
		{
			// A real player shows its own name. An empty slot shows a fixed Russian placeholder
			// word when the system language is Russian, and otherwise still shows the player's
			// name.
			if ((curObj.name == "title") && player.GetPlayerID() != -1)
			{
				curObj.GetComponent<tk2dTextMesh>().text = player.GetName();
			}
			else if ((curObj.name == "title") && Application.systemLanguage == SystemLanguage.Russian)
			{
				curObj.GetComponent<tk2dTextMesh>().text = "Временный";
			}
			else if ((curObj.name == "title"))
			{
				curObj.GetComponent<tk2dTextMesh>().text = player.GetName();
			}
			else if (curObj.name == "level")
			{
				curObj.GetComponent<tk2dTextMesh>().text = player.GetLevel().ToString();
			}
			else if (curObj.name == "energy")
			{
				// Energy is truncated to int before comparing. For example, 7.9 with a maximum of
				// 8 shows 7 and is not coloured green. Values between 0 and the maximum keep their
				// current colour.
				int total = (int)player.GetEnergy();
				curObj.GetComponent<tk2dTextMesh>().text = total.ToString();
				if (total == player.GetMaxEnergy())
				{
					curObj.GetComponent<tk2dTextMesh>().color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
				}
				else if (total <= 0)
				{
					curObj.GetComponent<tk2dTextMesh>().color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
				}
			}
		}
		// The icon is set for every slot, including empty ones.
		playerRender.GetComponent<tk2dSprite>().SetSprite(player.GetIcon());
	}
}
