/*
 * Lays out the card tiles of the selection window in a horizontal scroll area. ShowOrders clears
 * earlier tiles and walks the given cards. It keeps casual-rarity cards whose player matches the
 * position filter, and picks one of three prefabs by whether the user owns a slot for the card and
 * whether the player is unlocked. Each tile is filled through child lookups by name in
 * CustomizeCard and CustomizeCardExist, placed 0.45 units after the previous one, and tracked in
 * list_allPlanes so HideOrders or RemoveOrders can destroy it. A tile's upgrade button calls back
 * into UpgradeCard, which forwards to the parent SelectionGuiControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionScrollControl : tk2dUIBaseDemoController 
{
    public tk2dUILayout casualCard;
	public tk2dUILayout casualClosedCard;
	public tk2dUILayout casualClosedCardHasCards;
    public tk2dUILayout prefabItem;
    public tk2dUILayout prefabAltItem;
    public tk2dUIScrollableArea manualScrollableArea;
    public tk2dUILayout lastListItem;
    public tk2dUILayout playerInTime;
    public tk2dUILayout playerComplete;

    /// <summary>
    /// Records every tile spawned by ShowOrders; it is the only list used to destroy them.
    /// </summary>
    List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
    List<Panel> list_panels = new List<Panel>();
	
    /// <summary>
    /// Fills a training row with name, position, level and progress bar, and points its button at
    /// the parent object with one of three training messages chosen by the training type.
    /// </summary>
    private void CustomizeListObject(Transform contentRoot, Player player, TrainCenter.trainingTypes type)
    {
        Transform[] all = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform i in all)
        {
			if(i.gameObject.name == "playerName")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetName();
			}
			
			else if(i.gameObject.name == "position")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetPosition().ToString();
			}

			else if(i.gameObject.name == "level_value")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetLevel().ToString();
			}

			else if(i.gameObject.name == "progress")
			{
				float val = player.GetLevelProgress();
				
				// The bar is scaled along x by the progress value, so a value of 0.5 draws it at
				// half the prefab's width.
				i.gameObject.transform.localScale = new Vector3(val, 1f, 1f);
			}

			else if(i.gameObject.name == "tranning")
			{
				tk2dButtonOneSprite button = i.GetComponent<tk2dButtonOneSprite>();

				button.targetObject = transform.parent.gameObject;
				// The player ID travels as the button parameter to whichever training handler
				// receives the message.
				button.param = player.GetPlayerID();

				if(type == TrainCenter.trainingTypes.gym)
				{
					button.messageName = "StartGymTraining";
				}
				else if(type == TrainCenter.trainingTypes.field)
				{
					button.messageName = "StartFieldTraining";
				}
				else if(type == TrainCenter.trainingTypes.school)
				{
					button.messageName = "StartSchoolTraining";
				}
				else
				{
					Debug.LogError("Strange type");
				}
			}
        }
    }
	
	/// <summary>
	/// Writes the slot's current card count into the "count" label.
	/// </summary>
	private void CustomizeCardExist(Transform contentRoot, CardSlot slot)
    {
		Transform[] all = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform i in all)
        {
			if(i.gameObject.name == "count")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = slot.GetCurrentCount().ToString();
			}
		}
	}

	/// <summary>
	/// Writes the player's name into the child named "upgrade".
	/// </summary>
	private void CustomizeCardReady(Transform contentRoot, Card card, Player player)
	{
		Transform[] all = contentRoot.GetComponentsInChildren<Transform>();
		
		foreach (Transform i in all)
        {
			if(i.gameObject.name == "upgrade")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetName();
			}
		}
	}

	/// <summary>
	/// Fills a card tile by child name. isUpgraded decides whether the upgrade button is hidden or
	/// wired. repCount is the threshold the card's open level is compared with to colour rep_count.
	/// Localized labels get a fixed key and use langInit as their language source.
	/// </summary>
	private void CustomizeCard(Transform contentRoot, Card card, Player player, bool isUpgraded, int repCount, Transform langInit)
	{
		Transform[] all = contentRoot.GetComponentsInChildren<Transform>();
		
		foreach (Transform i in all)
        {
			if(i.gameObject.name == "name")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetName();
			}

			else if(i.gameObject.name == "icon")
			{
				tk2dSprite text =  i.GetComponent<tk2dSprite>();
				
				text.SetSprite(player.GetIcon());
			}

			else if(i.gameObject.name == "maxEnergy")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetMaxEnergy().ToString();
			}

			else if(i.gameObject.name == "maxen_descr")
			{
				TextSelector text =  i.GetComponent<TextSelector>();
				
				text.SetLangKey("cards_maxenergy");

				text.SetLangInit(langInit);
			}
			
			else if(i.gameObject.name == "maxlvl_descr")
			{
				TextSelector text =  i.GetComponent<TextSelector>();
				
				text.SetLangKey("cards_maxlvl");

				text.SetLangInit(langInit);
			}

			else if(i.gameObject.name == "hint")
			{
				TextSelector text =  i.GetComponent<TextSelector>();
				
				text.SetLangKey("cards_hint");

				text.SetLangInit(langInit);
			}

			else if(i.gameObject.name == "title")
			{
				TextSelector text =  i.GetComponent<TextSelector>();
				
				text.SetLangKey("cards_open");

				text.SetLangInit(langInit);
			}

			else if(i.gameObject.name == "maxLevel")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetMaxLevel().ToString();
			}
			
			else if(i.gameObject.name == "rep_count")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = card.GetOpenLevel().ToString();

				// The label is red when the open level exceeds repCount and green otherwise; with
				// repCount 5, an open level of 7 is red and 5 is green.
				if(card.GetOpenLevel() > repCount)
				{
					text.color = new Color(1f, 0f, 0f, 1f);
				}
				else
				{
					text.color = new Color(0f, 1f, 0f, 1f);
				}
			}
			
			else if(i.gameObject.name == "need")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = card.GetNeedCount().ToString();
			}

			else if(i.gameObject.name == "upgrade" && !isUpgraded)
			{
				i.gameObject.SetActive(false);
			}

			
			else if(i.gameObject.name == "upgrade" && isUpgraded)
			{
				tk2dButtonOneSprite button = i.GetComponent<tk2dButtonOneSprite>();
				
				button.targetObject = gameObject;
				button.messageName = "UpgradeCard";
				button.param = card.GetID();
			}
			
			
			else if(i.gameObject.name == "position")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				// The raw enum name is shown and also used as the language key, so the
				// TextSelector can replace it with a localized position name.
				text.text = player.GetPosition().ToString();

				TextSelector textSelector =  i.GetComponent<TextSelector>();

				textSelector.SetLangKey(player.GetPosition().ToString());

				textSelector.SetLangInit(langInit);
			}

			else if(i.gameObject.name == "notfound")
			{
				TextSelector text =  i.GetComponent<TextSelector>();
				
				text.SetLangKey("cards_notfound");

				text.SetLangInit(langInit);
			}
		}
	}

	/// <summary>
	/// Fills a row for a player who finished training. The label reads "LevelUp" if the train
	/// center's XP value would raise the level according to TestLevelUp, and "Ready!" otherwise. A
	/// ProduceUpgrade button is sent to the parent with the player ID.
	/// </summary>
	private void CustomizePlayerUpgraded(Transform contentRoot, Player player, TrainCenter tC)
	{
		Transform[] all = contentRoot.GetComponentsInChildren<Transform>();
		
		foreach (Transform i in all)
        {
			if(i.gameObject.name == "playerName")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = player.GetName();
			}
			
			else if(i.gameObject.name == "value")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();

				if(player.TestLevelUp(tC.GetXpValue()))
				{
					text.text = "LevelUp";
				}
				else
				{
					text.text = "Ready!";
				}
			}

			else if(i.gameObject.name == "tranning")
			{
				tk2dButtonOneSprite button = i.GetComponent<tk2dButtonOneSprite>();
				
				button.targetObject = transform.parent.gameObject;
				button.messageName = "ProduceUpgrade";
				button.param = player.GetPlayerID();
			}
		}
	}

	public void ShowOrders(List<Card> allCards, Transform dataObj, Player.positionTypes pos)
    {
        // Running ShowOrders again for another filter replaces the current tiles rather than
        // adding to them.
        if (list_allPlanes.Count > 0)
        {
            HideOrders();
        }

		// startVal is the running x offset; each tile sits at -0.15 + startVal, so the third tile
		// lands at -0.15 + 0.9 = 0.75.
		float startVal = 0f;
		float startValShift = 0.1f;
		float sizeObj = 0.38f;
		
		float horShift = 0.45f;

		Debug.Log("Showing cards " + allCards.Count);

		UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		UserCards userCards = dataObj.GetComponentInChildren<UserCards>();

		for(int i = 0; i < allCards.Count; ++i)
		{
			// The card's player decides both the position filter and the locked state;
			// Player.positionTypes.all lets every card through.
			Player pl = userPlayers.GetPlayerByID(allCards[i].GetPlayerID());

			if(pl.GetPosition() == pos || pos == Player.positionTypes.all)
			{
				// Only casual-rarity cards get a tile; other cards are skipped without advancing
				// startVal.
				if(allCards[i].GetRarity() == Card.cardTypes.cassual)
				{
					tk2dUILayout newLayout;
					
					// An owned slot with an unlocked player gives the open card. An owned slot
					// with a locked player gives the closed card that still shows its count. No
					// slot gives the plain closed card.
					if(userCards.IsSlotExist(allCards[i].GetID()) && pl.IsUnlocked())
					{
						newLayout = Instantiate(casualCard) as tk2dUILayout;
						newLayout.transform.parent = manualScrollableArea.contentContainer.transform;
						newLayout.transform.localPosition = new Vector3(-0.15f + startVal, startValShift, 0f);
						
						// IsReadyToUp alone controls whether the tile's upgrade button is shown.
						if(!userCards.IsReadyToUp(allCards[i].GetID()))
						{
							CustomizeCard(newLayout.transform, allCards[i], pl, false, 0, transform);
						}
						else
						{
							CustomizeCard(newLayout.transform, allCards[i], pl, true, 0, transform);
						}
						
						CustomizeCardExist(newLayout.transform, userCards.GetCardSlotByCardID(allCards[i].GetID()));
												
						startVal += horShift;
						
						list_allPlanes.Add(newLayout);
					}			
					else if(userCards.IsSlotExist(allCards[i].GetID()))
					{
						newLayout = Instantiate(casualClosedCardHasCards) as tk2dUILayout;
						newLayout.transform.parent = manualScrollableArea.contentContainer.transform;
						newLayout.transform.localPosition = new Vector3(-0.15f + startVal, startValShift, 0f);
						
						Users_resources userResources = dataObj.GetComponentInChildren<Users_resources>();

						if(!userCards.IsReadyToUp(allCards[i].GetID()))
						{
							CustomizeCard(newLayout.transform, allCards[i], pl, false, 0, transform);
						}
						else
						{
							CustomizeCard(newLayout.transform, allCards[i], pl, true, 0, transform);
						}

						CustomizeCardExist(newLayout.transform, userCards.GetCardSlotByCardID(allCards[i].GetID()));

						startVal += horShift;
						
						list_allPlanes.Add(newLayout);
					}
					else
					{
						newLayout = Instantiate(casualClosedCard) as tk2dUILayout;
						newLayout.transform.parent = manualScrollableArea.contentContainer.transform;
						newLayout.transform.localPosition = new Vector3(-0.15f + startVal, startValShift, 0f);

						Users_resources userResources = dataObj.GetComponentInChildren<Users_resources>();

						// For unowned cards, the user's popularity is the threshold for the
						// rep_count colour.
						CustomizeCard(newLayout.transform, allCards[i], pl, false, userResources.GetResourceValue(Resource.resourcesTypes.popularity), transform);

						startVal += horShift;
						
						list_allPlanes.Add(newLayout);
					}
				}
			}
		}

        startValShift += sizeObj;
		
        // Content length equals the tile count times 0.45; five tiles give 2.25.
        manualScrollableArea.ContentLength = Mathf.Abs(startVal);
    }

	public void RemoveOrders()
    {
        foreach (tk2dUILayout i in list_allPlanes)
        {
            Destroy(i.gameObject);
        }

        list_allPlanes.Clear();
    }
	
	public void HideOrders()
	{
		foreach(tk2dUILayout i in list_allPlanes)
		{
			Destroy(i.gameObject);
		}
		
		list_allPlanes.Clear();
	}

	/// <summary>
	/// Reached by a tile's upgrade button. The window is a child of the SelectionGuiControl object,
	/// which receives the card ID.
	/// </summary>
	public void UpgradeCard(int cardID)
	{
		Debug.Log("Code for UpgradeCard");

		transform.parent.GetComponent<SelectionGuiControl>().UpgradeCard(cardID);
	}
	
	/// <summary>
	/// Pairs a layout with an ID.
	/// </summary>
	private struct Panel
    {
        public tk2dUILayout panel;
        public int id;

        public Panel(tk2dUILayout panel, int id)
        {
            this.panel = panel;
            this.id = id;
        }
    }
}
