/*
 * Builds a vertical scroll list of unlocked players for the gym screen, lets the user pick an idle
 * one, and refreshes the rows when player states change. ShowOrders stores the data root and
 * creates a basePlayer row per listed player, filling it through CustomizeListObject. It wires
 * each row's tk2dUIItem to call SelectPlayer with the player ID when the player is idle, and
 * CantSelect otherwise. SelectPlayer clears the previous highlight, marks the new row, records the
 * choice in selectedPlayer and asks the parent's TrainCenterGuiControl to show time selection.
 * UpdatePlayers relies on list_panels and the stored dataObj, so it works only between ShowOrders
 * and RemoveOrders.
 */
using UnityEngine;
using System.Collections.Generic;

public class GymScrollControl : tk2dUIBaseDemoController 
{
    public tk2dUILayout basePlayer;
	public tk2dUILayout prefabItem;
    public tk2dUILayout prefabAltItem;
    public tk2dUIScrollableArea manualScrollableArea; // the manual bar version of the scrollable area

    public tk2dUILayout lastListItem;
    public tk2dUILayout playerIdle;
    public tk2dUILayout playerInTime;
    public tk2dUILayout playerComplete;


    /// <summary>
    /// Set by ShowOrders; UpdatePlayers reads it to find UserPlayers, so it is null until
    /// ShowOrders has run.
    /// </summary>
    Transform dataObj;
    [SerializeField]
    Transform tmpSelectTime;
    [SerializeField]
    Transform tmpSlots;

    /// <summary>
    /// Pairs a row with its player ID; SelectPlayer and UpdatePlayers find rows through these
    /// pairs.
    /// </summary>
    struct Panel
    {
        public tk2dUILayout panel;
        public int id;
        public Panel(tk2dUILayout panel, int id)
        {
            this.panel = panel;
            this.id = id;
        }
    }

    List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
    List<Panel> list_panels = new List<Panel>();

    /// <summary>
    /// ID of the highlighted row; -1 means none. ShowOrders skips players whose ID is -1, so at
    /// start no row matches.
    /// </summary>
    int selectedPlayer = -1;

    /// <summary>
    /// Fills a player row and is called both on creation and on refresh. langInit is handed to the
    /// TextSelector labels, and every caller here passes this object's transform. The position
    /// label receives the position's ToString as a language key, not as display text.
    /// </summary>
    void CustomizeListObject(Transform contentRoot, Player player, Transform langInit)
    {
        Component[] tkuiItems = contentRoot.GetComponentsInChildren<Transform>();
     
        foreach (Transform childs in tkuiItems)
        {

            if (childs.gameObject.name == "playerName")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetName();
                continue;
            }

            if (childs.gameObject.name == "position")
            {
                var label = childs.GetComponent<TextSelector>();
                label.SetLangKey(player.GetPosition().ToString());
                label.SetLangInit(langInit);
                continue;
            }

            if (childs.gameObject.name == "levelValue")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetLevel().ToString();
                continue;
            }

            if (childs.gameObject.name == "level")
            {
                var label = childs.GetComponent<TextSelector>();
                label.SetLangInit(langInit);
                continue;
            }

            if (childs.gameObject.name == "xp")
            {
                var label = childs.GetComponent<TextSelector>();
                label.SetLangInit(langInit);
                continue;
            }

            if (childs.gameObject.name == "icon")
            {
                var icon = childs.GetComponent<tk2dSprite>();
                icon.SetSprite(player.GetIcon());
                continue;
            }

            if (childs.gameObject.name == "xpValue")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetXP().ToString();
                continue;
            }
        
            if (childs.gameObject.name == "xpMax")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetTargetXP().ToString();
                continue;
            }

            // The XP coefficient becomes the sprite's X scale, so 0.5 draws the bar at half its
            // prefab width.
            if (childs.gameObject.name == "progress")
            {
                var progressBar = childs.GetComponent<tk2dSprite>();
                progressBar.scale = new Vector3(player.GetXPCoef(), 1.0f, 1.0f);
                continue;
            }

            if (childs.gameObject.name == "start")
            {
                var button = childs.GetComponent<tk2dButtonOneSprite>();
                button.targetObject = gameObject.transform.parent.gameObject;
                button.messageName = "StartRelax";
                button.param = player.GetPlayerID();
                continue;
            }

            // Busy players, in the relax zone or the training center, get a red background and all
            // others get white. Because UpdatePlayers reruns this method, a refresh also replaces
            // the yellow highlight set by SelectPlayer, while selectedPlayer keeps its value.
            if (childs.gameObject.name == "background")
            {
                if (player.GetStatus() == Player.playerStatuses.inRelaxZone ||
                    player.GetStatus() == Player.playerStatuses.inTrainingCenter)
                {
                    childs.GetComponent<tk2dSprite>().color = new Color(1.0f, 0.1f, 0.1f, 1.0f);
                }
                else
                {
                    childs.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

                }
                continue;
            }

        }
    }

    /// <summary>
    /// Fills only the name and level of a player in training; the type argument is not read.
    /// </summary>
    void CustomizePlayerInUpgrade(Transform contentRoot, Player player, TrainCenter.trainingTypes type)
    {
        Component[] tkuiItems = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform childs in tkuiItems)
        {
            if (childs.gameObject.name == "playerName")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetName();
                continue;
            }
            if (childs.gameObject.name == "level_value")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetLevel().ToString();
                continue;
            }
        }
    }

    /// <summary>
    /// Same as the finished-training row on the train-center screen, except that the button is
    /// named "start" and sends StartRelax with the player ID to the parent.
    /// </summary>
    void CustomizePlayerUpgraded(Transform contentRoot, Player player, TrainCenter tC)
    {
        Component[] tkuiItems = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform childs in tkuiItems)
        {
            if (childs.gameObject.name == "playerName")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetName();
                continue;
            }
            if (childs.gameObject.name == "value")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                if (player.TestLevelUp(tC.GetXpValue()))
                {
                    label.text = "LevelUp";
                }
                else
                {
                    label.text = "Ready!";
                }
                continue;
            }

            if (childs.gameObject.name == "start")
            {
                var button = childs.GetComponent<tk2dButtonOneSprite>();
                button.targetObject = gameObject.transform.parent.gameObject;
                button.messageName = "StartRelax";
                button.param = player.GetPlayerID();
                continue;
            }
        }
    }

    /// <summary>
    /// Locked players and players with ID -1 get no row. Rows sit at x = -0.2, and y starts at 0.15
    /// and drops by 0.38 per shown row, so the third shown row is at y = -0.61. Skipped players
    /// move neither y nor offset, so they leave no gap.
    /// </summary>
    public void ShowOrders(List<Player> allHabitants, Transform dataObj)
    {
        this.dataObj = dataObj;
        float offset = 0.0f;
        float vertical = 0.15f;
        float vertDistanceOrders = 0.38f;
        float horzDistanceOrder = 0.58f;

        for (int i = 0; i < allHabitants.Count; i++)
        {
            if (!allHabitants[i].IsUnlocked() || allHabitants[i].GetPlayerID() == -1)
                continue;

            tk2dUILayout obj = Instantiate(basePlayer);
            obj.transform.parent = manualScrollableArea.contentContainer.transform;
            obj.transform.localPosition = new Vector3(-0.2f, vertical, 0.0f);
            DoSetActive(obj.transform, true);

            CustomizeListObject(obj.transform, allHabitants[i], transform);
            // The whole row is clickable, and param carries the player ID, so the named method
            // receives that ID.
            obj.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
            obj.GetComponent<tk2dUIItem>().param = allHabitants[i].GetPlayerID();
            if (allHabitants[i].GetStatus() == Player.playerStatuses.idle)
            {
                obj.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "SelectPlayer";
            }
            else
            {
                obj.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "CantSelect";
            }

            vertical -= vertDistanceOrders;

            list_allPlanes.Add(obj);

            // Storing the panel for later use (to update and clean the space).
            Panel tmpPanel = new Panel(obj, allHabitants[i].GetPlayerID());
            list_panels.Add(tmpPanel);
            // offset is 0.58 per shown row and becomes ContentLength after the loop; 4 shown rows
            // give 2.32.
            offset += horzDistanceOrder;
        }

        vertical += vertDistanceOrders;

        // Setting the visible size of the list
        manualScrollableArea.ContentLength = Mathf.Abs(offset);
    }

    /// <summary>
    /// Destroys the rows and clears both lists, so UpdatePlayers afterwards has nothing to refresh.
    /// selectedPlayer is left unchanged.
    /// </summary>
    public void RemoveOrders()
    {
        foreach (tk2dUILayout pln in list_allPlanes)
        {
            Destroy(pln.gameObject);
        }

        list_allPlanes.Clear();
        list_panels.Clear();
    }

    /// <summary>
    /// Works in two passes: it first resets the previously selected row to white, then colours the
    /// row matching playerID. Reselecting the same player resets that row and highlights it again.
    /// When no row matches, the old row is already white but selectedPlayer keeps the old ID.
    /// </summary>
    public void SelectPlayer(int playerID)
    {
        foreach (Panel panel in list_panels)
        {
            if (panel.id == selectedPlayer)
            {
                foreach (Transform childs in panel.panel.GetComponentsInChildren<Transform>())
                {
                    if (childs.name == "background")
                    {
                        childs.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    }
                }
            }
        }

        foreach (Panel panel in list_panels)
        {
            if (panel.id == playerID)
            {
                foreach (Transform childs in panel.panel.GetComponentsInChildren<Transform>())
                {
                    if (childs.name == "background")
                    {
                        childs.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 0.5f, 1.0f);
                    }
                }

                selectedPlayer = playerID;
            }
        }
        


        // Time selection is requested even when no row matched playerID.
        transform.parent.GetComponent<TrainCenterGuiControl>().SelectTime(playerID);
        
    }

    /// <summary>
    /// Click target for busy players' rows; it only logs.
    /// </summary>
    public void CantSelect()
    {
        Debug.Log("Player is busy!");
    }

    /// <summary>
    /// Looks up each row's player by ID in UserPlayers under dataObj, rewires the click to
    /// SelectPlayer or CantSelect from the player's current status, and refills the row.
    /// </summary>
    public void UpdatePlayers()
    {
        UserPlayers players = dataObj.GetComponentInChildren<UserPlayers>();
        foreach (Panel panel in list_panels)
        {
            Player player = players.GetPlayerByID(panel.id);
            if (player.GetStatus() == Player.playerStatuses.idle)
            {
                panel.panel.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "SelectPlayer";
            }
            else
            {
                panel.panel.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "CantSelect";
            }

            CustomizeListObject(panel.panel.transform, player, transform);
        }
    }
}
