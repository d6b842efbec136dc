/*
 * Rebuilds the game's state at startup from PlayerPrefs key/value pairs, falls back to built-in
 * defaults, and pushes the result into components found under dataObj and under this object's
 * parent. LoadData is the single entry point and runs the loaders in a fixed order. Timers load
 * before the farm, relax-zone and gym loaders, which check saved timer IDs against UserTimers.
 * Enemy teams load before matches because LoadMatch looks up team IDs, and LoadMatches runs before
 * LoadResults because LoadResults deletes the shared "matchresult" key. Many one-shot keys are
 * deleted and PlayerPrefs.Save is called as soon as they are read, so a second load no longer sees
 * them.
 */
using UnityEngine;

public class SaveLoadControl : MonoBehaviour {

	/// <summary>
	/// Root object whose children hold every User* data component; each loader fetches its
	/// component from here with GetComponentInChildren. Controllers such as FarmControl,
	/// AwardControl, SaveControl, AdsControl, MessagesControl and TimeControl come from
	/// transform.parent instead, so this object must share a parent with them.
	/// </summary>
	[SerializeField] GameObject dataObj;

	/// <summary>
	/// Becomes true only after LoadData has run every loader to the end; if any loader throws
	/// first, it stays false.
	/// </summary>
	public bool isLoaded = false;
	/// <summary>
	/// When set, each LoadData call wipes every PlayerPrefs key before loading, so all loaders fall
	/// back to their defaults.
	/// </summary>
	public bool clearSaves;
	/// <summary>
	/// When set, LoadTimers is skipped, so the saved timer keys stay in PlayerPrefs. The farm,
	/// relax and gym timer checks then depend only on what UserTimers already holds.
	/// </summary>
	public bool doNotLoadTimers;
	
	/// <summary>
	/// The order matters. Timers precede the slot loaders that verify timer IDs, modules precede
	/// the loaders that iterate UserModules collections, players precede LoadResults' energy step,
	/// and LoadMatches must read "matchresult" before LoadResults deletes it.
	/// </summary>
	public void LoadData()
    {
		// DeleteAll plus Save also persists the wipe to disk, not just for this session.
		if(clearSaves)
        {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}
		
		LoadResources();

		if(!doNotLoadTimers)
        {
			LoadTimers();
		}
		

		// LoadTeam's default positions use player IDs 0, 10, 20 and -1, which LoadPlayers
		// registers right after.
		LoadTeam();
		LoadPlayers();
		LoadCards();
		LoadCells(); 
		LoadStructModules();
		LoadBuildings();
		//Load modules
		LoadCoinsCollectors();
		LoadFarms();
		LoadRelaxZones();
		LoadGyms();
		LoadGoods();
		LoadEnemyTeams();
		LoadMatches();
		LoadTutorials();
		LoadResults();

		// Set last, so a true value means the whole sequence above completed.
		isLoaded = true;
    }

    /// <summary>
    /// Each resource key is the lowercase enum name, e.g. "gold". If "gold" holds 1200,
    /// AddResource(gold, 1200) is called; if the key is absent, 500 is added. Premium defaults to
    /// 20 and crates to 50. Popularity and cups have no default, so nothing is added for them on a
    /// fresh save.
    /// </summary>
    public void LoadResources()
    {
        Users_resources userResource = dataObj.GetComponentInChildren<Users_resources>();

        if(PlayerPrefs.HasKey(Resource.resourcesTypes.gold.ToString().ToLower()))
        {
            userResource.AddResource(Resource.resourcesTypes.gold, PlayerPrefs.GetInt(Resource.resourcesTypes.gold.ToString().ToLower()));
        }
        else
        {
            userResource.AddResource(Resource.resourcesTypes.gold, 500);
        }
        
		if(PlayerPrefs.HasKey(Resource.resourcesTypes.premium.ToString().ToLower()))
        {
            userResource.AddResource(Resource.resourcesTypes.premium, PlayerPrefs.GetInt(Resource.resourcesTypes.premium.ToString().ToLower()));
        }
        else
        {
            userResource.AddResource(Resource.resourcesTypes.premium, 20);
        }
        
		if(PlayerPrefs.HasKey(Resource.resourcesTypes.crates.ToString().ToLower()))
        {
            userResource.AddResource(Resource.resourcesTypes.crates, PlayerPrefs.GetInt(Resource.resourcesTypes.crates.ToString().ToLower()));
        }
        else
        {
            userResource.AddResource(Resource.resourcesTypes.crates, 50);
        }
        
		// No else branch: a missing key leaves popularity untouched rather than adding a starting
		// amount.
		if(PlayerPrefs.HasKey(Resource.resourcesTypes.popularity.ToString().ToLower()))
        {
            userResource.AddResource(Resource.resourcesTypes.popularity, PlayerPrefs.GetInt(Resource.resourcesTypes.popularity.ToString().ToLower()));
        }

		if(PlayerPrefs.HasKey(Resource.resourcesTypes.cups.ToString().ToLower()))
        {
            userResource.AddResource(Resource.resourcesTypes.cups, PlayerPrefs.GetInt(Resource.resourcesTypes.cups.ToString().ToLower()));
        }

        // The presence check uses the key "energy". The fresh-save branch adds 3 of matchEnergy.
        if(PlayerPrefs.HasKey("energy"))
        {
            userResource.AddResource(Resource.resourcesTypes.premium, PlayerPrefs.GetInt("matchEnergy"));
        }
        else
        {
            userResource.AddResource(Resource.resourcesTypes.matchEnergy, 3);
        }
    }

    /// <summary>
    /// Creates the team, then sets every field position in two passes: first from the plain
    /// position keys such as "gk0", then from the "line"-prefixed keys. Both passes call
    /// SetPosition for the same eleven positions, the second pass running after the first.
    /// </summary>
    private void LoadTeam()
    {
        UsersTeam userTeam = dataObj.GetComponentInChildren<UsersTeam>();

        // CreateTeam runs on every load, before any positions are applied.
        userTeam.CreateTeam("Real Madid");

        if(PlayerPrefs.HasKey(Player.fieldPositions.gk0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.gk0, PlayerPrefs.GetInt(Player.fieldPositions.gk0.ToString().ToLower()));
        }
        else
        {
            // Fresh-save defaults place player 0 in gk0, player 10 in def3 and player 20 in mid0,
            // the three named players that LoadPlayers unlocks by default; every other slot gets
            // -1, the ID of the empty player.
            userTeam.SetPosition(Player.fieldPositions.gk0, 0);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.def0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def0, PlayerPrefs.GetInt(Player.fieldPositions.def0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def0, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.def1.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def1, PlayerPrefs.GetInt(Player.fieldPositions.def1.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def1, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.def2.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def2, PlayerPrefs.GetInt(Player.fieldPositions.def2.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def2, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.def3.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def3, PlayerPrefs.GetInt(Player.fieldPositions.def3.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def3, 10);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.mid0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid0, PlayerPrefs.GetInt(Player.fieldPositions.mid0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid0, 20);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.mid1.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid1, PlayerPrefs.GetInt(Player.fieldPositions.mid1.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid1, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.mid2.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid2, PlayerPrefs.GetInt(Player.fieldPositions.mid2.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid2, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.mid3.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid3, PlayerPrefs.GetInt(Player.fieldPositions.mid3.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid3, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.atk0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.atk0, PlayerPrefs.GetInt(Player.fieldPositions.atk0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.atk0, -1);
        }
        
		if(PlayerPrefs.HasKey(Player.fieldPositions.atk1.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.atk1, PlayerPrefs.GetInt(Player.fieldPositions.atk1.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.atk1, -1);
        }

		// LINE POSITION
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.gk0.ToString().ToLower()))
        {
            // Keys here are the position name prefixed with "line", e.g. "linegk0"; when a key is
            // absent the position is set to -1.
            userTeam.SetPosition(Player.fieldPositions.gk0, PlayerPrefs.GetInt("line"+Player.fieldPositions.gk0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.gk0, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.def0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def0, PlayerPrefs.GetInt("line"+Player.fieldPositions.def0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def0, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.def1.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def1, PlayerPrefs.GetInt("line"+Player.fieldPositions.def1.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def1, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.def2.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def2, PlayerPrefs.GetInt("line"+Player.fieldPositions.def2.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def2, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.def3.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.def3, PlayerPrefs.GetInt("line"+Player.fieldPositions.def3.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.def3, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.mid0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid0, PlayerPrefs.GetInt("line"+Player.fieldPositions.mid0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid0, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.mid1.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid1, PlayerPrefs.GetInt("line"+Player.fieldPositions.mid1.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid1, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.mid2.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid2, PlayerPrefs.GetInt("line"+Player.fieldPositions.mid2.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid2, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.mid3.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.mid3, PlayerPrefs.GetInt("line"+Player.fieldPositions.mid3.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.mid3, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.atk0.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.atk0, PlayerPrefs.GetInt("line"+Player.fieldPositions.atk0.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.atk0, -1);
        }
        
		if(PlayerPrefs.HasKey("line"+Player.fieldPositions.atk1.ToString().ToLower()))
        {
            userTeam.SetPosition(Player.fieldPositions.atk1, PlayerPrefs.GetInt("line"+Player.fieldPositions.atk1.ToString().ToLower()));
        }
        else
        {
            userTeam.SetPosition(Player.fieldPositions.atk1, -1);
        }

    }

    /// <summary>
    /// Registers a fixed roster of seven named players plus one placeholder. Saved progress is
    /// merged into each player by LoadPlayer, keyed by the player ID.
    /// </summary>
    public void LoadPlayers()
    {
        UserPlayers userPlayers = dataObj.GetComponentInChildren<UserPlayers>();
        
		// The IDs 0, 10, 11, 20, 21, 30 and 31 are the same player IDs that LoadCards ties to card
		// models and that LoadTeam uses as default positions.
		userPlayers.AddPlayer(LoadPlayer(0, "Barry", "player_05", Player.positionTypes.goalkeeper, true));
		userPlayers.AddPlayer(LoadPlayer(10, "Cortney", "player_03", Player.positionTypes.defender, true));
		userPlayers.AddPlayer(LoadPlayer(11, "Rivaldo", "player_02", Player.positionTypes.defender, false));
		userPlayers.AddPlayer(LoadPlayer(20, "Krack", "player_01", Player.positionTypes.midfielder, true));
		userPlayers.AddPlayer(LoadPlayer(21, "Tom", "player_06", Player.positionTypes.midfielder, false));
		userPlayers.AddPlayer(LoadPlayer(30, "Catuzo", "player_07", Player.positionTypes.forward, false));
		// The last entry uses ID -1, an empty name and type universal; -1 is the value LoadTeam
		// stores for unfilled positions.
		userPlayers.AddPlayer(LoadPlayer(31, "Lusio", "player_08", Player.positionTypes.forward, false));

		// Empty player
		userPlayers.AddPlayer(LoadPlayer(-1, string.Empty, "tmp", Player.positionTypes.universal, true));
    }

    /// <summary>
    /// Builds a Player from fixed data, then overlays saved values. All keys are the ID followed by
    /// a suffix, e.g. for ID 11: "11unlocked", "11level", "11energy", "11maxenergy",
    /// "11collectedXP", "11status". Every saved value is read only if "&lt;id&gt;unlocked" exists.
    /// </summary>
    private Player LoadPlayer(int id, string name, string icon, Player.positionTypes type, bool unlockedByDefault)
    {
		Player player = new Player(id);

		player.SetName(name);
		player.SetIcon(icon);
		player.SetPositionType(type);
		
		// Players unlocked by default are unlocked even on a fresh save; the saved flag below can
		// only add unlocking, never remove it.
		if(unlockedByDefault)
			player.UnlockPlayer();

		// Only the presence of the key is checked; its stored value is never read.
		if(PlayerPrefs.HasKey(id+"unlocked"))
        {
            player.UnlockPlayer();

			string levelKey = id+"level";

			// Energy, max energy, collected XP and status are nested under the level key, so
			// without "<id>level" none of them are restored even if their own keys exist.
			if(PlayerPrefs.HasKey(levelKey))
			{
				player.SetLevel(PlayerPrefs.GetInt(levelKey));
				
				string energyKey = id+"energy";
				if(PlayerPrefs.HasKey(energyKey))
				{
					player.SetEnergy(PlayerPrefs.GetInt(energyKey));
				}

                // Runs after SetLevel and after the optional SetEnergy, and before max energy and
                // collected XP are applied.
                player.CalculateNeedXP();

				string maxenergyKey = id+"maxenergy";
				if(PlayerPrefs.HasKey(maxenergyKey))
				{
					//MAX ENRGY
					Debug.Log("Critical Error!");
					player.SetMaxEnergyBySave(PlayerPrefs.GetInt(maxenergyKey));
				}

				string collectedXPKey = id+"collectedXP";
				if(PlayerPrefs.HasKey(collectedXPKey))
				{
					player.SetCollectedXP(PlayerPrefs.GetInt(collectedXPKey));
				}

				string statusKey = id + "status";
				if(PlayerPrefs.HasKey(statusKey))
				{
					// The stored integer is cast straight to the enum, so the saved value must
					// match the enum's numbering.
					player.SetStatus((Player.playerStatuses)PlayerPrefs.GetInt(statusKey));
				}
			}
		}

		return player;
    }

    /// <summary>
    /// Registers seven card models, card IDs 0–6, each tied to a player ID and an open level. Saved
    /// card counts are then added per card from "cardsCount&lt;cardID&gt;".
    /// </summary>
    private void LoadCards()
    {
		UserCards userCards = dataObj.GetComponentInChildren<UserCards>();

		// Player cards
		LoadCard(0, 0, Card.cardType.casual, 0);
		// Arguments are card ID, player ID, type, open level; e.g. card 4 belongs to player 21 and
		// has open level 18.
		LoadCard(1, 10, Card.cardType.casual, 5);
		LoadCard(2, 11, Card.cardType.casual, 15);
		LoadCard(3, 20, Card.cardType.casual, 5);
		LoadCard(4, 21, Card.cardType.casual, 18);
		LoadCard(5, 30, Card.cardType.casual, 20);
		LoadCard(6, 31, Card.cardType.casual, 25);

		// Cards
		foreach(Card c in userCards.GetAllCards())
		{
			// Iterates whatever GetAllCards returns after the models above are registered; a card
			// without a count key gets no AddCards call.
			string cardCountKey = "cardsCount" + c.GetID().ToString();
			if(PlayerPrefs.HasKey(cardCountKey))
			{
				userCards.AddCards(c.GetID(), PlayerPrefs.GetInt(cardCountKey));
			}
		}
    }

    /// <summary>
    /// Looks up UserCards again on each call, creates the model, sets its level from
    /// "cardsLevel&lt;cardID&gt;" (0 when absent) and registers it with AddCardModel.
    /// </summary>
    private void LoadCard(int cardID, int playerID, Card.cardType type, int openLevel)
    {
        UserCards userCards = dataObj.GetComponentInChildren<UserCards>();
		Card card = new Card(cardID, type);

		card.SetPlayerID(playerID);
		card.SetOpenLevel(openLevel);

		// For card 3 the key is "cardsLevel3".
		string levelKey = "cardsLevel" + cardID.ToString();
		if(PlayerPrefs.HasKey(levelKey))
		{
			card.SetLevel(PlayerPrefs.GetInt(levelKey));
		}
		else
		{
			card.SetLevel(0);
		}

		// Upgrade model is 0 for every card regardless of saved data.
		card.SetUpgradeModel(0);
		userCards.AddCardModel(card);
    }

    /// <summary>
    /// Creates 100 cells from constants, indices 0 to 99; nothing is read from PlayerPrefs.
    /// </summary>
    private void LoadCells()
    {
        UserCells userCells = dataObj.GetComponentInChildren<UserCells>();

        for(int i=0; i<100; i++)
        {
            // The loop index is passed as both of the first two constructor arguments.
            Cell cell = new Cell(i, i, 0, false);
            userCells.AddCell(cell);
        }
    }

    /// <summary>
    /// Registers eight module IDs with their types from constants. LoadBuildings,
    /// LoadCoinsCollectors, LoadFarms, LoadRelaxZones and LoadGyms all run after this inside
    /// LoadData.
    /// </summary>
    private void LoadStructModules()
    {
        UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

        userModules.AddModule(0, Building.moduleTypes.coinsCollector);
        userModules.AddModule(1, Building.moduleTypes.farm);
        userModules.AddModule(9, Building.moduleTypes.recruitingCenter);
        userModules.AddModule(8, Building.moduleTypes.relaxZone);
        userModules.AddModule(3, Building.moduleTypes.trainingCenter);
        userModules.AddModule(2, Building.moduleTypes.home);
        userModules.AddModule(4, Building.moduleTypes.@field);
        userModules.AddModule(5, Building.moduleTypes.school);
    }

    /// <summary>
    /// Adds five buildings whose IDs (0, 1, 8, 3, 9) match module IDs registered in
    /// LoadStructModules, each with third argument 999.
    /// </summary>
    public void LoadBuildings()
    {
        UserBuildings userBuildings = dataObj.GetComponentInChildren<UserBuildings>();

        userBuildings.AddBuilding(0, Building.moduleTypes.coinsCollector, 999);
        userBuildings.AddBuilding(1, Building.moduleTypes.farm, 999);
        userBuildings.AddBuilding(8, Building.moduleTypes.relaxZone, 999);
        userBuildings.AddBuilding(3, Building.moduleTypes.trainingCenter, 999);
        userBuildings.AddBuilding(9, Building.moduleTypes.recruitingCenter, 999);
    }

    /// <summary>
    /// For each coins collector, reads "coinsCollector&lt;moduleID&gt;"; a value of 1 sets the
    /// collectReward status.
    /// </summary>
    private void LoadCoinsCollectors()
    {
        UserModules userModules = dataObj.GetComponentInChildren<UserModules>();
		
		foreach(CoinsCollector cc in userModules.allCoinsCollectors)
		{
			// For module 0 the key is "coinsCollector0".
			string key = "coinsCollector" + cc.GetModuleID().ToString();
			if(PlayerPrefs.HasKey(key))
			{
				if(PlayerPrefs.GetInt(key) == 1)
				{
					Debug.LogError("Setting status collecting reward");
					cc.SetStatus(CoinsCollector.statusType.collectReward);
				}

				//Save system updates - old data is not used
				PlayerPrefs.DeleteKey(key);
				// The key is deleted and saved whenever it exists, whatever its value, so this
				// status is restored at most once per saved entry.
				PlayerPrefs.Save();
			}
		}
    }

    /// <summary>
    /// Restores each farm keyed by module ID. "farm&lt;id&gt;" marks saved data, and
    /// "farmTimer&lt;id&gt;", "farmRecipe&lt;id&gt;" and "farmStatus&lt;id&gt;" hold the details. A
    /// farm is first checked for a live timer of the right type, then restored as crafting, then as
    /// ready; if neither applies, "Broken data?" is logged and the farm is left unchanged.
    /// </summary>
    private void LoadFarms()
    {
        UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

        foreach(Farm farm in userModules.allFarms)
        {
            // Without this key the farm is skipped entirely, even if other farm keys exist.
            string fKey = "farm" + farm.GetModuleID().ToString();

            if(PlayerPrefs.HasKey(fKey)) // check if farm has crafting status
            {
                Debug.Log("--------------- Found Farm info ------------------ " + farm.GetModuleID());

				// Timer exist verification
				bool IsTimerVerified = false;
				// Verification passes only if the saved timer ID exists in UserTimers and has type
				// farmTimer. This relies on LoadTimers having run first to recreate saved timers.
				if(PlayerPrefs.HasKey("farmTimer" + farm.GetModuleID().ToString()))
				{
					int farmingTimerID = PlayerPrefs.GetInt("farmTimer" + farm.GetModuleID().ToString());

					UserTimers ut = dataObj.GetComponentInChildren<UserTimers>();
					// A missing timer only logs an error; the key is kept and IsTimerVerified
					// stays false.
					if(ut.isTimerExist(farmingTimerID))
					{
						//Timer exist
						if(ut.GetTimerByID(farmingTimerID).GetTimerType() == Timer.timerTypes.farmTimer)
						{
							//Time right
							IsTimerVerified = true;
						}
						else
						{
							// A timer with this ID exists but has another type. The farmTimer key
							// is deleted, so the crafting branch below is skipped for this farm.
							Debug.LogError("3 " + ut.GetTimerByID(farmingTimerID).GetTimerType());
							//If time wrong => delete this shit.
							PlayerPrefs.DeleteKey("farmTimer" + farm.GetModuleID().ToString());
                    		PlayerPrefs.Save();
						}
						
					}
					else
					{
						Debug.LogError("Timer not exist but a key is still assessible" + farmingTimerID);
					}
				}
				else
				{
					Debug.LogError("Farm: No timer key found");
				}

				// The crafting restore needs recipe, timer and status keys plus a verified timer.
				// Example: farm 1 with farmRecipe1 = 2, farmTimer1 = 7, a status key, and timer 7
				// of type farmTimer starts crafting recipe 2 on timer 7.
				if(PlayerPrefs.HasKey("farmRecipe" + farm.GetModuleID().ToString())) // check the status of crafting
				{
                    if(PlayerPrefs.HasKey("farmTimer" + farm.GetModuleID().ToString()))  // try load the timer
					{
						if(    PlayerPrefs.HasKey("farmStatus" + farm.GetModuleID().ToString())
							&& IsTimerVerified == true)
						{
							int recipeID = PlayerPrefs.GetInt("farmRecipe" + farm.GetModuleID().ToString());
							int timerID = PlayerPrefs.GetInt("farmTimer" + farm.GetModuleID().ToString());

							// Crafting is started first and the saved status applied afterwards.
							FarmSlot fs = farm.GetRecipeByID(recipeID);
							farm.StartCraftingRecipe(fs, timerID);
							farm.SetStatus((Farm.farmStatuses)PlayerPrefs.GetInt("farmStatus" + farm.GetModuleID().ToString()));

							//Delete our saved data
							PlayerPrefs.DeleteKey("farm" + farm.GetModuleID().ToString());
							PlayerPrefs.DeleteKey("farmRecipe" + farm.GetModuleID().ToString());
							PlayerPrefs.DeleteKey("farmTimer" + farm.GetModuleID().ToString());
							PlayerPrefs.DeleteKey("farmStatus" + farm.GetModuleID().ToString());

							PlayerPrefs.Save();
							// After a crafting restore, all four keys for this farm are gone and
							// the ready check is skipped.
							continue;
						}
					}
				}

				// farm is ready case
				if(PlayerPrefs.HasKey("farmStatus" + farm.GetModuleID().ToString()))
				{
                    // Reached when the crafting restore did not apply, e.g. an unverified timer.
                    // Needs both the status and recipe keys.
                    if(PlayerPrefs.HasKey("farmRecipe" + farm.GetModuleID().ToString()))
                    {
                        // Only a stored status of 2 goes down the ready path. Any other value logs
                        // "Farm is Empty" and leaves the keys in place.
                        if(PlayerPrefs.GetInt("farmStatus" + farm.GetModuleID().ToString()) == 2)
                        {
                            Debug.Log("Farm is Ready " + farm.GetModuleID());
                            farm.SetRecipeByID(PlayerPrefs.GetInt("farmRecipe" + farm.GetModuleID().ToString()));


                            // FarmControl is found among the siblings under this object's parent,
                            // not under dataObj.
                            FarmControl fc = transform.parent.GetComponentInChildren<FarmControl>();
                            fc.SetFarmReady(farm.GetModuleID());

                            PlayerPrefs.DeleteKey("farmRecipe" + farm.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("farmStatus" + farm.GetModuleID().ToString());

                            PlayerPrefs.Save();
                        }
                        else
                        {
                            Debug.Log("Farm is Empty " + farm.GetModuleID());
                        }
                        // Both the ready and the empty outcome skip the "Broken data?" log.
                        continue;
                    }
				}

                // Reached when "farm<id>" exists but the status or recipe key is missing; nothing
                // is restored or deleted.
                Debug.Log("Broken data?");
			}
        }
    }

    /// <summary>
    /// Restores the two relax slots (indices 0 and 1) of each relax zone from keys such as
    /// "rzslot0states&lt;id&gt;", "rzslot0player&lt;id&gt;", "rzslot0timer&lt;id&gt;" and
    /// "rzslot0increaseValue&lt;id&gt;". A busy slot is rebuilt through UseSlot, an opened slot
    /// gets its state back, and any other state leaves the slot and its keys untouched.
    /// </summary>
    private void LoadRelaxZones()
    {
        UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

        foreach(RelaxZone rz in userModules.allRelaxZones)
        {
            // For zone 8 the key is "rzslot0states8".
            string k0states = "rzslot0states" + rz.GetModuleID().ToString();
            if(PlayerPrefs.HasKey(k0states))
            {
                // The stored integer is cast directly to the slot-state enum.
                RelaxSlot.slotStates state0 = (RelaxSlot.slotStates)PlayerPrefs.GetInt(k0states);
                Debug.Log("------ Found Relax 0 STATE -------" + state0);

				Debug.Log("Relax Timer verification =======================================================");
                //### Timer verification ###
				bool IsTimerVerified = false;
				// Same check as for farms, but a wrong type only logs an error and deletes
				// nothing. The timer must exist in UserTimers with type relaxZone.
				if(PlayerPrefs.HasKey("rzslot0timer" + rz.GetModuleID().ToString()))
				{
					int relaxingTimerID = PlayerPrefs.GetInt("rzslot0timer" + rz.GetModuleID().ToString());

					UserTimers ut = dataObj.GetComponentInChildren<UserTimers>();
					if(ut.isTimerExist(relaxingTimerID))
					{
						//Timer exist
						if(ut.GetTimerByID(relaxingTimerID).GetTimerType() == Timer.timerTypes.relaxZone)
						{
							//Time right
							IsTimerVerified = true;
						}
						else
						{
							Debug.LogError("Relax: No timer with type " + ut.GetTimerByID(relaxingTimerID).GetTimerType());
						}
					}
					else
					{
						Debug.LogError("Relax: No timer with keyname exist" + relaxingTimerID);
					}
				}
				else
				{
					Debug.LogError("Relax: It's ok, no timer data");
				}

				//Restore state
				if((int)state0 == (int)RelaxSlot.slotStates.busy)
                {
                    // The busy restore needs timer and player keys plus a verified timer. If any
                    // is missing, the saved keys stay and the slot keeps its default state.
                    if(PlayerPrefs.HasKey("rzslot0timer" + rz.GetModuleID().ToString()))  // try load the timer
                    {
                        if( PlayerPrefs.HasKey("rzslot0player" + rz.GetModuleID().ToString())
						&& IsTimerVerified == true)  // try load the player
                        {
                            Debug.Log("rzslot0timer" + rz.GetModuleID().ToString());
                            Debug.Log("rzslot0player" + PlayerPrefs.GetInt("rzslot0player" + rz.GetModuleID().ToString()));
                            Debug.Log("rzslot0timer" + PlayerPrefs.GetInt("rzslot0timer" + rz.GetModuleID().ToString()));
                            Debug.Log("rzslot0increaseValue" + PlayerPrefs.GetInt("rzslot0increaseValue" + rz.GetModuleID().ToString()));

                            // The slot is set to opened before UseSlot, so UseSlot receives an
                            // opened slot rather than having the saved busy state applied
                            // directly.
                            rz.relaxSlots[0].SetState(RelaxSlot.slotStates.opened);
                            // Arguments are the saved player ID, timer ID and increase value. A
                            // missing increaseValue key reads as 0, since GetInt defaults to 0.
                            rz.UseSlot(  PlayerPrefs.GetInt("rzslot0player" + rz.GetModuleID().ToString()),
                                PlayerPrefs.GetInt("rzslot0timer" + rz.GetModuleID().ToString()),
                                PlayerPrefs.GetInt("rzslot0increaseValue" + rz.GetModuleID().ToString()));

                            // All four slot keys are removed only after a successful busy restore.
                            PlayerPrefs.DeleteKey(k0states);
                            PlayerPrefs.DeleteKey("rzslot0player" + rz.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("rzslot0timer" + rz.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("rzslot0increaseValue" + rz.GetModuleID().ToString());

                            PlayerPrefs.Save();
                        }
                    }
                }
				else
				{
					if(state0 == RelaxSlot.slotStates.opened)
					{
						// The key is built from the int module ID without ToString, which gives
						// the same string, e.g. "rzslot0states8". The state applied is the one
						// just checked to be opened.
						rz.relaxSlots[0].SetState((RelaxSlot.slotStates)PlayerPrefs.GetInt("rzslot0states" + rz.GetModuleID()));

						PlayerPrefs.DeleteKey(k0states);
						PlayerPrefs.Save();
					}
				}
            }
            else
            {
                Debug.Log("------ NOT Found Relax info 0 -------");
            }

            string k1states = "rzslot1states" + rz.GetModuleID().ToString();
            if(PlayerPrefs.HasKey(k1states))
            {
                RelaxSlot.slotStates state1 = (RelaxSlot.slotStates)PlayerPrefs.GetInt(k1states);
                Debug.Log("------ Found Relax 1 STATE -------" + state1);

				// Unlike slot 0, this branch restores from the keys alone, with no UserTimers
				// lookup.
				if((int)state1 == (int)RelaxSlot.slotStates.busy)
                {
                    if(PlayerPrefs.HasKey("rzslot1timer" + rz.GetModuleID().ToString()))  // try load the timer
                    {
                        if(PlayerPrefs.HasKey("rzslot1player" + rz.GetModuleID().ToString()))  // try load the player
                        {

                            Debug.Log("------ Found Relax 1 info -------");
                            Debug.Log("rzslot1timer" + rz.GetModuleID().ToString());
                            Debug.Log("rzslot1player" + PlayerPrefs.GetInt("rzslot1player" + rz.GetModuleID().ToString()));
                            Debug.Log("rzslot1timer" + PlayerPrefs.GetInt("rzslot1timer" + rz.GetModuleID().ToString()));
                            Debug.Log("rzslot1increaseValue" + PlayerPrefs.GetInt("rzslot1increaseValue" + rz.GetModuleID().ToString()));

                            // Same sequence as slot 0: set opened, call UseSlot, then delete the
                            // four slot keys and save.
                            rz.relaxSlots[1].SetState(RelaxSlot.slotStates.opened);
                            rz.UseSlot(  PlayerPrefs.GetInt("rzslot1player" + rz.GetModuleID().ToString()),
                                PlayerPrefs.GetInt("rzslot1timer" + rz.GetModuleID().ToString()),
                                PlayerPrefs.GetInt("rzslot1increaseValue" + rz.GetModuleID().ToString()));

                            PlayerPrefs.DeleteKey(k1states);
                            PlayerPrefs.DeleteKey("rzslot1player" + rz.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("rzslot1timer" + rz.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("rzslot1increaseValue" + rz.GetModuleID().ToString());

                            PlayerPrefs.Save();
                        }
                    }
                }
                else
                {
                    if(state1 == RelaxSlot.slotStates.opened)
                    {
                        rz.relaxSlots[1].SetState((RelaxSlot.slotStates)PlayerPrefs.GetInt("rzslot1states" + rz.GetModuleID().ToString()));

                        PlayerPrefs.DeleteKey(k1states);
                        PlayerPrefs.Save();
                    }
                }
            }
            else
            {
                Debug.Log("------ NOT Found 1 Relax info -------");
            }
        }
    }

    /// <summary>
    /// Restores only slot 0 of each training center, keyed like the relax slots but with the prefix
    /// "gymslot0", e.g. "gymslot0states3". The timer must exist with type trainCenter before a busy
    /// slot is rebuilt.
    /// </summary>
    private void LoadGyms()
    {
        UserModules userModules = dataObj.GetComponentInChildren<UserModules>();

        foreach(TrainCenter tc in userModules.allCenters)
        {
            string k0states = "gymslot0states" + tc.GetModuleID().ToString();
            if(PlayerPrefs.HasKey(k0states))
            {
                GymSlot.slotStates state = (GymSlot.slotStates)PlayerPrefs.GetInt(k0states);
                Debug.Log("Found Gym 0 State " + state);

				Debug.Log("Gym Timer verification =======================================================");
                //### Timer verification ###
				bool IsTimerVerified = false;
				// A wrong timer type or a missing timer only logs an error; no key is deleted
				// here.
				if(PlayerPrefs.HasKey("gymslot0timer" + tc.GetModuleID().ToString()))
				{
					int gymmingTimerID = PlayerPrefs.GetInt("gymslot0timer" + tc.GetModuleID().ToString());

					UserTimers ut = dataObj.GetComponentInChildren<UserTimers>();
					if(ut.isTimerExist(gymmingTimerID))
					{
						//Timer exist
						if(ut.GetTimerByID(gymmingTimerID).GetTimerType() == Timer.timerTypes.trainCenter)
						{
							//Time right
							IsTimerVerified = true;
						}
						else
						{
							Debug.LogError("Gym Time Wrong" + ut.GetTimerByID(gymmingTimerID).GetTimerType());
						}
					}
					else
					{
						Debug.LogError("Gym Time Not Exist" + gymmingTimerID);
					}
				}
				else
				{
					Debug.LogError("Gym Time : It's ok, no timer data");
				}

				//Restore state
                if((int)state == (int)GymSlot.slotStates.busy)
                {
                    // The busy restore requires both the timer and player keys and a verified
                    // timer; otherwise all keys stay.
                    if(PlayerPrefs.HasKey("gymslot0timer" + tc.GetModuleID().ToString()))  // try load the timer
                    {
                        if(    PlayerPrefs.HasKey("gymslot0player" + tc.GetModuleID().ToString())  // try load the player
							&& IsTimerVerified == true)
                        {
                            Debug.Log("gymslot0timer" + tc.GetModuleID().ToString());
                            Debug.Log("gymslot0player" + PlayerPrefs.GetInt("gymslot0player" + tc.GetModuleID().ToString()));
                            Debug.Log("gymslot0timer" + PlayerPrefs.GetInt("gymslot0timer" + tc.GetModuleID().ToString()));
                            Debug.Log("gymslot0increaseValue" + PlayerPrefs.GetInt("gymslot0increaseValue" + tc.GetModuleID().ToString()));

                            // The slot is set to opened first and then filled through UseSlot with
                            // the saved player, timer and increase value, followed by deletion of
                            // the four keys.
                            tc.allSlots[0].SetState(GymSlot.slotStates.opened);
                            tc.UseSlot(  PlayerPrefs.GetInt("gymslot0player" + tc.GetModuleID().ToString()),
                                PlayerPrefs.GetInt("gymslot0timer" + tc.GetModuleID().ToString()),
                                PlayerPrefs.GetInt("gymslot0increaseValue" + tc.GetModuleID().ToString()));

                            PlayerPrefs.DeleteKey(k0states);
                            PlayerPrefs.DeleteKey("gymslot0player" + tc.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("gymslot0timer" + tc.GetModuleID().ToString());
                            PlayerPrefs.DeleteKey("gymslot0increaseValue" + tc.GetModuleID().ToString());

                            PlayerPrefs.Save();
                        }
                    }
                }
                else
                {
                    // An opened state is re-applied from the same key and the state key deleted;
                    // other states leave everything as saved.
                    if(state == GymSlot.slotStates.opened)
                    {
                        tc.allSlots[0].SetState((GymSlot.slotStates)PlayerPrefs.GetInt("gymslot0states" + tc.GetModuleID().ToString()));

                        PlayerPrefs.DeleteKey(k0states);
                        PlayerPrefs.Save();
                    }
                }
            }
            else
            {
                Debug.Log("------ NOT Found Relax info 0 -------");
            }
        }
    }

    /// <summary>
    /// Builds the shop catalogue from constants: two GoodsItem entries, each holding one Goods,
    /// appended straight to allGoodsItems. The locals are reused for the second entry.
    /// </summary>
    public void LoadGoods()
    {
        UserGoods userGoods = dataObj.GetComponentInChildren<UserGoods>();

        // Farm goods: item 0, open level 0, icon "goods_farm", price 15 gold.
        GoodsItem GI_farm = new GoodsItem(0);
        int itemID = 0;
        Goods.itemTypes type = Goods.itemTypes.farm;
        int openLevel = 0;
        string backIconParam = "goods_farm";
        string description = string.Empty;
        Resource price = new Resource(Resource.resourcesTypes.gold, 15);

        Goods StandartFarm = new Goods(itemID, type, openLevel, backIconParam, description, price);
        GI_farm.AddGood(StandartFarm);

        userGoods.allGoodsItems.Add(GI_farm);

        GoodsItem GI_home = new GoodsItem(1);
        itemID = 1;
        type = Goods.itemTypes.home;
        // Home goods use open level 100 and cost 25 gold.
        openLevel = 100;
        backIconParam = "goods_home";
        description = string.Empty;
        price = new Resource(Resource.resourcesTypes.gold, 25);

        Goods StandartHome = new Goods(itemID, type, openLevel, backIconParam, description, price);
        GI_home.AddGood(StandartHome);

        userGoods.allGoodsItems.Add(GI_home);
    }

    /// <summary>
    /// Registers nine enemy teams from constants with IDs 9 to 17: 9–13 easy, 14–16 medium, 17
    /// hard. LoadMatch later resolves team IDs from these entries by type.
    /// </summary>
    private void LoadEnemyTeams()
    {
        Debug.Log("No Code for loading friendly matches");
        UsersEnemyTeams UET = dataObj.GetComponentInChildren<UsersEnemyTeams>();

        // IDs passed here are what GetIDByType returns in LoadMatch, so changing them changes
        // which team each story match uses.
        EnemyTeam FT = new EnemyTeam(9, EnemyTeam.teamTypes.SunUnited, EnemyTeam.difficultyTypes.easy);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(10, EnemyTeam.teamTypes.SeaWolfs, EnemyTeam.difficultyTypes.easy);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(11, EnemyTeam.teamTypes.KingsUnited, EnemyTeam.difficultyTypes.easy);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(12, EnemyTeam.teamTypes.MadBuls, EnemyTeam.difficultyTypes.easy);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(13, EnemyTeam.teamTypes.Letners, EnemyTeam.difficultyTypes.easy);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(14, EnemyTeam.teamTypes.StarRangers, EnemyTeam.difficultyTypes.medium);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(15, EnemyTeam.teamTypes.Estanso, EnemyTeam.difficultyTypes.medium);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(16, EnemyTeam.teamTypes.GlanzoVilla, EnemyTeam.difficultyTypes.medium);
        UET.AddFriendlyTeam(FT);

        FT = new EnemyTeam(17, EnemyTeam.teamTypes.WestCotton, EnemyTeam.difficultyTypes.hard);
        UET.AddFriendlyTeam(FT);
    }

    /// <summary>
    /// Adds up to three friendly matches, 100 story matches and an optional result match to
    /// UsersMatches, then sets story step and play permission. It reads "matchresult",
    /// "selectedMatch" and "selectedTeam", which LoadResults also uses; LoadResults deletes
    /// "matchresult" afterwards.
    /// </summary>
    private void LoadMatches()
    {
        UsersMatches UM = dataObj.GetComponentInChildren<UsersMatches>();

		//Friendly Matches
        if(PlayerPrefs.HasKey("frm01"))
        {
            // "frm01" only gates the slot; the details come from "frm01dif", "frm01enemy" and
            // "frm01status", each reading 0 if absent.
            int dif = PlayerPrefs.GetInt("frm01dif");
            int enemyID = PlayerPrefs.GetInt("frm01enemy");

            // Friendly slots map to fixed match IDs 1001, 1002 and 1003.
            Match m = new Match(1001, dif, enemyID, Match.matchTypes.friendly);

            Match.matchStates state = (Match.matchStates)PlayerPrefs.GetInt("frm01status");
            m.SetStatus(state);
            // Scores are read only for finished matches (winned, draw, failed); other states keep
            // whatever the constructor sets.
            if((int)state == (int)Match.matchStates.winned || state == Match.matchStates.draw || state == Match.matchStates.failed)
            {
                m.SetScore(PlayerPrefs.GetInt("frm01score"));
                m.SetEnemycore(PlayerPrefs.GetInt("frm01enemyscore"));
            }

            UM.AddMatch(m);
        }

        if(PlayerPrefs.HasKey("frm02"))
        {
            int dif = PlayerPrefs.GetInt("frm02dif");
            int enemyID = PlayerPrefs.GetInt("frm02enemy");

            Match m = new Match(1002, dif, enemyID, Match.matchTypes.friendly);

            Match.matchStates state = (Match.matchStates)PlayerPrefs.GetInt("frm02status");
            m.SetStatus(state);
            if((int)state == (int)Match.matchStates.winned || state == Match.matchStates.draw || state == Match.matchStates.failed)
            {
                m.SetScore(PlayerPrefs.GetInt("frm02score"));
                m.SetEnemycore(PlayerPrefs.GetInt("frm02enemyscore"));
            }
            UM.AddMatch(m);
        }
        
        if(PlayerPrefs.HasKey("frm03"))
        {
            int dif = PlayerPrefs.GetInt("frm03dif");
            int enemyID = PlayerPrefs.GetInt("frm03enemy");
            
            Match m = new Match(1003, dif, enemyID, Match.matchTypes.friendly);

            Match.matchStates state = (Match.matchStates)PlayerPrefs.GetInt("frm03status");
            m.SetStatus(state);
            if((int)state == (int)Match.matchStates.winned || state == Match.matchStates.draw || state == Match.matchStates.failed)
            {
                m.SetScore(PlayerPrefs.GetInt("frm03score"));
                m.SetEnemycore(PlayerPrefs.GetInt("frm03enemyscore"));
            }
            
            UM.AddMatch(m);
        }
        
		//Story Matches
        for(int i = 0; i<100; i++)
        {
            // Key for step 3 is "3story"; its presence alone marks that story match as winned.
            string stKey = i.ToString() + "story";

            if(PlayerPrefs.HasKey(stKey))
            {
                Match m = LoadMatch(i);
                m.SetStatus(Match.matchStates.winned);
                UM.AddMatch(m);
            }
            else
            {
                // Without the key the match is still added, with the status LoadMatch creates.
                Match m = LoadMatch(i);
                UM.AddMatch(m);
            }
        }

        
        //LOAD story step
        if(PlayerPrefs.HasKey("storyStep"))
        {
            // Story step defaults to 0 on a fresh save.
            UM.SetStoryStep(PlayerPrefs.GetInt("storyStep"));
        }
        else
        {
            UM.SetStoryStep(0);
        }

        // A stored 1 enables play; any other stored value leaves SetCanPlay uncalled. A missing
        // key also enables play, per the comment below.
        if(PlayerPrefs.HasKey("storyActive"))
        {
            if(PlayerPrefs.GetInt("storyActive") == 1)
            {
                UM.SetCanPlay(true);
            }
        }
        else
        {
            //Trick for privious save
            UM.SetCanPlay(true);
        }

        
        //LOAD result match state
        if(PlayerPrefs.HasKey("matchresult"))
        {
            int MatchState = PlayerPrefs.GetInt("matchresult");

            // Only finished states produce a result match; other stored values are ignored here,
            // but the key is left for LoadResults.
            if(MatchState == (int)Match.matchStates.failed || MatchState == (int)Match.matchStates.draw || MatchState == (int)Match.matchStates.winned)
            {
                int matchID = PlayerPrefs.GetInt("selectedMatch");
                int TeamEnemyID = PlayerPrefs.GetInt("selectedTeam");
                int score = PlayerPrefs.GetInt("score");
                int enemyScore = PlayerPrefs.GetInt("enemyScore");

                // The result match uses the saved match and enemy team IDs, 0 as its second
                // argument, and SetAutoStatus instead of the saved state.
                Match m = new Match(matchID, 0, TeamEnemyID, Match.matchTypes.result);
                m.SetScore(score);
                m.SetEnemycore(enemyScore);
                m.SetAutoStatus();

                UM.AddMatch(m);
            }
        }
        else
        {
            Debug.Log("====== NO SAVE RES ====");
        }
    }

    /// <summary>
    /// Maps a story step to a Match with a per-step second argument and enemy team. Example: step 3
    /// gives Match(3, 8, ID of MadBuls). Steps 0–7 have their own case.
    /// </summary>
    private Match LoadMatch(int step)
    {
        UsersEnemyTeams uet = dataObj.GetComponentInChildren<UsersEnemyTeams>();

        Match m;
        
        switch(step)
        {
            case 0:
            m = new Match(step, 1, uet.GetIDByType(EnemyTeam.teamTypes.KingsUnited), Match.matchTypes.story);
            break;

            case 1:
            m = new Match(step, 3, uet.GetIDByType(EnemyTeam.teamTypes.SunUnited), Match.matchTypes.story);
            break;

            case 2:
            m = new Match(step, 5, uet.GetIDByType(EnemyTeam.teamTypes.SeaWolfs), Match.matchTypes.story);
            break;

            case 3:
            m = new Match(step, 8, uet.GetIDByType(EnemyTeam.teamTypes.MadBuls), Match.matchTypes.story);
            break;

            case 4:
            m = new Match(step, 12, uet.GetIDByType(EnemyTeam.teamTypes.Letners), Match.matchTypes.story);
            break;

            case 5:
            m = new Match(step, 18, uet.GetIDByType(EnemyTeam.teamTypes.WestCotton), Match.matchTypes.story);
            break;

            case 6:
            m = new Match(step, 25, uet.GetIDByType(EnemyTeam.teamTypes.StarRangers), Match.matchTypes.story);
            break;

            case 7:
            m = new Match(step, 800, uet.GetIDByType(EnemyTeam.teamTypes.GlanzoVilla), Match.matchTypes.story);
            break;

            // Any step above 7 gets first argument 0, second argument 50 and SunUnited's ID; e.g.
            // step 42 gives Match(0, 50, …). In LoadMatches this means steps 8–99 all share first
            // argument 0.
            default:
            m = new Match(0, 50, uet.GetIDByType(EnemyTeam.teamTypes.SunUnited), Match.matchTypes.story);
            break;
        }

        return m;
    }

    /// <summary>
    /// Applies the aftermath of the last match: award, result message, ads, and an energy penalty.
    /// Each part is driven by its own key, which is deleted once handled.
    /// </summary>
    private void LoadResults()
    {
		//MATCH AWARD (win, draw, fail)
		if(PlayerPrefs.HasKey("matchReward"))
		{
			// Compared with MatchResult.resultTypes values, not the Match.matchStates values used
			// for "matchresult".
			int reward = PlayerPrefs.GetInt("matchReward");

			// A win grants the standard award. A draw grants the award for "selectedMatch". Both
			// then call SaveControl.SaveAward and delete the key. Any other value leaves the key
			// in place.
			if(reward == (int)MatchResult.resultTypes.win)
			{
				AwardControl ac = transform.parent.GetComponentInChildren<AwardControl>();
				ac.SetStandartAward();
				SaveControl sc = transform.parent.GetComponentInChildren<SaveControl>();
				sc.SaveAward();
				PlayerPrefs.DeleteKey("matchReward"); //It's not saved in save module (because it works inside load)
				PlayerPrefs.Save();
			}
			else if(reward == (int)MatchResult.resultTypes.draw)
			{
				int matchID = PlayerPrefs.GetInt("selectedMatch");

				AwardControl ac = transform.parent.GetComponentInChildren<AwardControl>();
				ac.SetMatchAward(matchID);
				
				SaveControl sc = transform.parent.GetComponentInChildren<SaveControl>();
				sc.SaveAward();
				PlayerPrefs.DeleteKey("matchReward"); //It's not saved in save module (because it works inside load)
				PlayerPrefs.Save();
			}

			//Init ads after the result to prevent error
            AdsControl adsC = transform.parent.GetComponentInChildren<AdsControl>();
            // Runs whenever "matchReward" exists, whatever its value, and after the award is set.
            adsC.Init();
		}
		
		// Shows one message per finished state, enables the ads action, and deletes the key for
		// any stored value. LoadMatches has already read this key during the same LoadData.
		if(PlayerPrefs.HasKey("matchresult"))
        {
            int matchResult = PlayerPrefs.GetInt("matchresult");

			if(matchResult == (int)Match.matchStates.failed)
            {
                MessagesControl mc = transform.parent.GetComponentInChildren<MessagesControl>();
                mc.AddMessage(MessagesControl.messageTypes.matchFailed);
            }
            else if(matchResult == (int)Match.matchStates.draw)
			{
                MessagesControl mc = transform.parent.GetComponentInChildren<MessagesControl>();
				mc.AddMessage(MessagesControl.messageTypes.matchDraw);
            }
			else if(matchResult == (int)Match.matchStates.winned)
			{
                MessagesControl mc = transform.parent.GetComponentInChildren<MessagesControl>();
				mc.AddMessage(MessagesControl.messageTypes.matchWinned);
			}

            AdsControl adsC = transform.parent.GetComponentInChildren<AdsControl>();
            adsC.EnableAction();

            PlayerPrefs.DeleteKey("matchresult"); //It's not saved in save module (because it works inside load)
            PlayerPrefs.Save();
        }
        
		//DECREASE ENERGY IF MATCH NOT GONNA PLAYED
        if(PlayerPrefs.HasKey("decreaseEnergy"))
        {
            // Expected values are 1 or 2, used directly as the amount of energy removed.
            int value = PlayerPrefs.GetInt("decreaseEnergy");

            // Other values leave the key in PlayerPrefs and change nothing.
            if(value == 1 || value == 2)
            {
                UsersTeam ut = dataObj.GetComponentInChildren<UsersTeam>();
                UserPlayers up = dataObj.GetComponentInChildren<UserPlayers>();
				
				// Every busy player ID from UsersTeam is resolved through UserPlayers; e.g. value
				// 2 with busy players 10 and 20 calls DecreaseEnergy(2) on each.
				foreach(int i in ut.GetBusyPlayers())
				{
					Player p = up.GetPlayerByID(i);
					p.DecreaseEnergy(value);
				}

				SaveControl sc = transform.parent.GetComponentInChildren<SaveControl>();
				PlayerPrefs.DeleteKey("decreaseEnergy");  //It's not saved in save module (because it works inside load)
				PlayerPrefs.Save();
			}
        }
    }

	/// <summary>
	/// Scans timer slots 0 to 99 and recreates each saved timer through TimeControl, then deletes
	/// its keys. Must run before the farm, relax and gym loaders so their saved timer IDs can be
	/// found in UserTimers.
	/// </summary>
	private void LoadTimers()
	{
		for(int i=0; i<100; i++)
		{
			// For slot 7 the keys are "7st", "7et", "7type" and "7param"; "7st" alone decides
			// whether the slot exists.
			string key = i.ToString() + "st";
			if(PlayerPrefs.HasKey(key))
			{
				//Exist => load the timer
				Debug.Log("Loading T I M E R " + key);

				int id = i;
				// Type, param, start and end values are read without their own presence checks;
				// missing ints read as 0 and missing strings as empty.
				Timer.timerTypes type = (Timer.timerTypes)PlayerPrefs.GetInt(i.ToString() + "type");
				int param = PlayerPrefs.GetInt(i.ToString() + "param");
				string sTime = PlayerPrefs.GetString(i.ToString() + "st");
				string eTime = PlayerPrefs.GetString(i.ToString() + "et");

				TimeControl tc = transform.parent.GetComponentInChildren<TimeControl>();
				// The slot index is passed as the timer ID, which is the number the other loaders
				// store under their timer keys.
				tc.RecreateGlobalTimer(id, type, param, sTime, eTime);

				//Timer save functions are saving function work inside load. But Load is delete them.
				PlayerPrefs.DeleteKey(i.ToString() + "type");  
				PlayerPrefs.DeleteKey(i.ToString() + "param");
				PlayerPrefs.DeleteKey(i.ToString() + "st");
				PlayerPrefs.DeleteKey(i.ToString() + "et");
				PlayerPrefs.Save();
			}
		}
	}

    /// <summary>
    /// Registers eight tutorials with IDs 0–7. Each counts as done when "tutor_&lt;enumName&gt;"
    /// exists, e.g. "tutor_hello". Found tutorials get third argument 0 and true.
    /// </summary>
    private void LoadTutorials()
    {
        UserTutorials ut = dataObj.GetComponentInChildren<UserTutorials>();

        Tutorual td;

        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.hello.ToString()))
        {
            td = new Tutorual(0, Tutorual.tutorialTypes.hello, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(0, Tutorual.tutorialTypes.hello, 0, false);
            ut.AddTutorial(td);
        }

        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.farmOpening.ToString()))
        {
            td = new Tutorual(1, Tutorual.tutorialTypes.farmOpening, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            // A tutorial without a saved key gets 9999 and false; the hello tutorial is the only
            // one that gets 0 in both cases.
            td = new Tutorual(1, Tutorual.tutorialTypes.farmOpening, 9999, false);
            ut.AddTutorial(td);
        }
        
        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.relaxOpening.ToString()))
        {
            td = new Tutorual(2, Tutorual.tutorialTypes.relaxOpening, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(2, Tutorual.tutorialTypes.relaxOpening, 9999, false);
            ut.AddTutorial(td);
        }

        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.selectorOpening.ToString()))
        {
            td = new Tutorual(3, Tutorual.tutorialTypes.selectorOpening, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(3, Tutorual.tutorialTypes.selectorOpening, 9999, false);
            ut.AddTutorial(td);
        }

        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.myTeam.ToString()))
        {
            td = new Tutorual(4, Tutorual.tutorialTypes.myTeam, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(4, Tutorual.tutorialTypes.myTeam, 9999, false);
            ut.AddTutorial(td);
        }

        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.traincenterOpening.ToString()))
        {
            td = new Tutorual(5, Tutorual.tutorialTypes.traincenterOpening, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(5, Tutorual.tutorialTypes.traincenterOpening, 9999, false);
            ut.AddTutorial(td);
        }

        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.friendlyMatches.ToString()))
        {
            td = new Tutorual(6, Tutorual.tutorialTypes.friendlyMatches, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(6, Tutorual.tutorialTypes.friendlyMatches, 9999, false);
            ut.AddTutorial(td);
        }
        
        if(PlayerPrefs.HasKey("tutor_" + Tutorual.tutorialTypes.storyMatches.ToString()))
        {
            td = new Tutorual(7, Tutorual.tutorialTypes.storyMatches, 0, true);
            ut.AddTutorial(td);
        }
        else
        {
            td = new Tutorual(7, Tutorual.tutorialTypes.storyMatches, 9999, false);
            ut.AddTutorial(td);
        }
    }
}
