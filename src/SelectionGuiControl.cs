/*
 * Opens and drives the card selection window. OpenSelection first checks the user's tutorials and,
 * while any selector-opening tutorial is unpassed, shows that tutorial instead of the window.
 * Otherwise it locks the camera, registers the cardsCenter window with gui_manager, spawns the
 * window under this object and wires its named buttons to this component's methods by message
 * name. The filter methods re-run SelectionScrollControl.ShowOrders with a position type.
 * UpgradeCard closes the window before handing the card ID to CardsControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionGuiControl : MonoBehaviour 
{
	[SerializeField]
	private GameObject selectionWindow;

	[SerializeField]
	private Transform dataObj;

	[SerializeField]
	private Transform selectionControl;

	private Vector3 correctingPos = new Vector3(-3.4f, 0f, 15f);
	
	/// <summary>
	/// Holds the open window instance; the filter, close and upgrade methods all assume it is set.
	/// </summary>
	private GameObject selectionWindowRender;

	public void OpenSelection(int moduleID)
	{
		TutorialsGUIControl tGui = transform.parent.GetComponentInChildren<TutorialsGUIControl>();

		List<Tutorual> all = dataObj.GetComponentInChildren<UserTutorials>().GetAllTutorials();

		bool isTutorials = false;

		foreach(Tutorual i in all)
		{
			// A single unpassed selector-opening tutorial is enough to suppress the window, so the
			// loop can stop at the first match.
			if(i.GetTutorialType() == Tutorual.tutorialTypes.selectorOpening && !i.IsPassed())
			{
				isTutorials = true;

				break;
			}
		}

		if(isTutorials)
		{
			tGui.ShowTutorial(Tutorual.tutorialTypes.selectorOpening);
		}
		else
		{
			gui_manager gManager = transform.parent.GetComponent<gui_manager>();
			
			gManager.BlockCamera(true);
			gManager.IncreasePriority();
			gManager.WindowOpened(gui_manager.windowTypes.cardsCenter);
			
			// The window is placed at the camera position shifted by (-3.4, 0, 15); a camera at
			// (10, 2, -10) puts it at (6.6, 2, 5).
			selectionWindowRender = (GameObject)Instantiate(selectionWindow, gManager.GetCameraPos() + correctingPos, Quaternion.identity);			
			// SelectionScrollControl reaches back to this component through transform.parent when
			// a card's upgrade button fires, so this parenting is required.
			selectionWindowRender.transform.parent = gameObject.transform;
			selectionWindowRender.GetComponent<LangInit>().SetLangControl(gManager.GetLangControl());

			// Buttons are matched by exact object name, and each sends its message name to this
			// GameObject, so these strings must match the public method names below.
			foreach (Transform i in selectionWindowRender.GetComponentsInChildren<Transform>())
			{
				if(i.gameObject.name == "close")
				{
					tk2dButtonOneSprite button = i.gameObject.GetComponent<tk2dButtonOneSprite>();
				
					button.messageName = "CloseSelection";
					button.targetObject = gameObject;
				}

				else if(i.gameObject.name == "all")
				{
					tk2dButtonOneSprite button = i.gameObject.GetComponent<tk2dButtonOneSprite>();
					
					button.messageName = "SelectAll";
					button.targetObject = gameObject;
				}

				else if(i.gameObject.name == "defence")
				{
					tk2dButtonOneSprite button = i.gameObject.GetComponent<tk2dButtonOneSprite>();
					
					button.messageName = "SelectDefence";
					button.targetObject = gameObject;
				}

				else if(i.gameObject.name == "middle")
				{
					tk2dButtonOneSprite button = i.gameObject.GetComponent<tk2dButtonOneSprite>();
					
					button.messageName = "SelectMiddle";
					button.targetObject = gameObject;
				}

				else if(i.gameObject.name == "attack")
				{
					tk2dButtonOneSprite button = i.gameObject.GetComponent<tk2dButtonOneSprite>();
					
					button.messageName = "SelectAttack";
					button.targetObject = gameObject;
				}
			}

			UserCards allCards = dataObj.GetComponentInChildren<UserCards>();

			// The window opens unfiltered, giving the same view as SelectAll.
			selectionWindowRender.GetComponent<SelectionScrollControl>().ShowOrders(allCards.GetAllCards(), dataObj, Player.positionTypes.all);
		}
	}
	
	public void CloseSelection()
	{
		gui_manager gManager = transform.parent.GetComponent<gui_manager>();
		
		gManager.WindowClosed(gui_manager.windowTypes.cardsCenter);
		
		Destroy(selectionWindowRender);
	}


	public void SelectAll()
	{
		UserCards allCards = dataObj.GetComponentInChildren<UserCards>();
		
		selectionWindowRender.GetComponent<SelectionScrollControl>().ShowOrders(allCards.GetAllCards(), dataObj, Player.positionTypes.all);
	}
	
	/// <summary>
	/// Each filter passes the full card list; SelectionScrollControl drops cards whose player
	/// position differs and clears the previous tiles itself.
	/// </summary>
	public void SelectDefence()
	{
		UserCards allCards = dataObj.GetComponentInChildren<UserCards>();
		
		selectionWindowRender.GetComponent<SelectionScrollControl>().ShowOrders(allCards.GetAllCards(), dataObj, Player.positionTypes.defender);
	}
	
	public void SelectMiddle()
	{
		UserCards allCards = dataObj.GetComponentInChildren<UserCards>();
		
		selectionWindowRender.GetComponent<SelectionScrollControl>().ShowOrders(allCards.GetAllCards(), dataObj, Player.positionTypes.midfielder);
	}
	
	public void SelectAttack()
	{
		UserCards allCards = dataObj.GetComponentInChildren<UserCards>();
		
		selectionWindowRender.GetComponent<SelectionScrollControl>().ShowOrders(allCards.GetAllCards(), dataObj, Player.positionTypes.forward);
	}

	public void UpgradeCard(int cardID)
	{
		// The window is closed first, so it is gone before CardsControl performs the upgrade.
		CloseSelection();

		CardsControl sControl = selectionControl.GetComponent<CardsControl>();
		
		sControl.UpgradeCard(cardID);
	}
}
