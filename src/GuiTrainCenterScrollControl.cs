/*
 * Builds a horizontal scroll list of training-center rows, one per player, and picks one of three
 * row prefabs from the player's state in the given TrainCenter. ShowOrders creates each row under
 * the scroll area's content container. It then hands the row to one of three Customize methods,
 * which walk the row's child transforms by name and fill in labels, a progress bar or button
 * wiring. Buttons target this object's parent, with the player ID as the parameter, so clicks
 * arrive there as messages. Rows are kept in list_allPlanes so RemoveOrders can destroy them;
 * offsets restart at zero on each ShowOrders call, so new rows land on top of any rows still
 * alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiTrainCenterScrollControl : tk2dUIBaseDemoController 
{
	public tk2dUILayout prefabItem;
    public tk2dUILayout prefabAltItem;
    public tk2dUIScrollableArea manualScrollableArea; // the manual bar version of the scrollable area

    public tk2dUILayout lastListItem;
    public tk2dUILayout playerInTime;
    public tk2dUILayout playerComplete;

    [SerializeField]
    private GameObject dataObj;

    /// <summary>
    /// Pairs a created row with the ID of the player it shows, so a row can be matched back to its
    /// player.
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

    /// <summary>
    /// Every row created by ShowOrders, in creation order; RemoveOrders destroys these GameObjects
    /// and then empties the list.
    /// </summary>
    List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
    List<Panel> list_panels = new List<Panel>();

    /// <summary>
    /// Fills a row for a player who can be assigned to training. Children are matched by exact
    /// GameObject name, so a child renamed in the prefab is skipped without error. Each matched
    /// child must carry the component fetched for it.
    /// </summary>
    void CustomizeListObject(Transform contentRoot, Player player, TrainCenter.trainingTypes type)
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
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetPosition().ToString();
                continue;
            }
            if (childs.gameObject.name == "level_value")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = player.GetLevel().ToString();
                continue;
            }
            if (childs.gameObject.name == "progress")
            {
                // The returned value becomes the bar's X scale directly: 1 draws the bar at its
                // prefab width and 0.5 at half that width.
                float progress = player.GetLevelProgress();
                childs.gameObject.transform.localScale = new Vector3(progress, 1.0f, 1.0f);
                continue;
            }
            // The message sent by this button depends on the center's training type, and the
            // player ID travels as its parameter to this object's parent.
            if (childs.gameObject.name == "tranning")
            {
                var button = childs.GetComponent<tk2dButtonOneSprite>();
                button.targetObject = gameObject.transform.parent.gameObject;
                button.param = player.GetPlayerID();
                if (type == TrainCenter.trainingTypes.gym)
                {
                    button.messageName = "StartGymTraining";
                }
                else if (type == TrainCenter.trainingTypes.field)
                {
                    button.messageName = "StartFieldTraining";
                }
                else if (type == TrainCenter.trainingTypes.school)
                {
                    button.messageName = "StartSchoolTraining";
                }
                else
                {
                    // Any other type only logs, so the button keeps whatever message name the
                    // prefab had.
                    Debug.LogError("Strange type");
                }
                continue;
            }
        }
    }

    /// <summary>
    /// Fills a row for a player whose training is running: name, level, and a speedUp button that
    /// sends SpeedupPlayer with the player ID to the parent.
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
            if (childs.gameObject.name == "speedUp")
            {
                var button = childs.GetComponent<tk2dButtonOneSprite>();
                button.targetObject = gameObject.transform.parent.gameObject;
                button.messageName = "SpeedupPlayer";
                button.param = player.GetPlayerID();
                continue;
            }
        }
    }

    /// <summary>
    /// Fills a row for a player whose training is finished. The value label reads "LevelUp" when
    /// TestLevelUp returns true for the center's XP value, and "Ready!" otherwise. The button sends
    /// ProduceUpgrade with the player ID.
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

            if (childs.gameObject.name == "tranning")
            {
                var button = childs.GetComponent<tk2dButtonOneSprite>();
                button.targetObject = gameObject.transform.parent.gameObject;
                button.messageName = "ProduceUpgrade";
                button.param = player.GetPlayerID();
                continue;
            }
        }
    }


    /// <summary>
    /// Checks are made in order: in upgrade, then upgraded, then assignable. A player reported as
    /// both in upgrade and upgraded gets the in-upgrade row. Each row sits at x = 0.45 + offset and
    /// a fixed y of -0.2, and offset grows by 0.58 per row, so the third row (i = 2) lands at x =
    /// 1.61.
    /// </summary>
    public void ShowOrders(List<Player> allHabitants, TrainCenter trainCenter, Transform dataObj)
    {
        float offset = 0.0f;
        float vertical = -0.2f;
        float vertDistanceOrders = 0.38f;
        float horzDistanceOrder = 0.58f;

        /**
         * 
         * player in act -> player upgrade -> player can be assigned
         * 
         */

        for (int i = 0; i < allHabitants.Count; i++)
        {
            tk2dUILayout obj;
            if (trainCenter.IsPlayerInUpgrade(allHabitants[i].GetPlayerID())) // on produce
            {
                obj = Instantiate(playerInTime);
                obj.transform.parent = manualScrollableArea.contentContainer.transform;
                obj.transform.localPosition = new Vector3(0.45f + offset, vertical, 0.0f);
                DoSetActive(obj.transform, true);

                // The timer ID is looked up before the row's UpdateTimer starts. StartVisualTimer
                // receives the dataObj parameter, which shadows the serialized field of the same
                // name.
                int produceID = trainCenter.GetTimerIDByPlayerID(allHabitants[i].GetPlayerID());
                CustomizePlayerInUpgrade(obj.transform, allHabitants[i], trainCenter.GetTrainCenterType());
                UpdateTimer updateTimer = obj.gameObject.GetComponent<UpdateTimer>();
                updateTimer.StartVisualTimer(dataObj.transform, produceID);
            }
            else if (trainCenter.IsPlayerUpgraded(allHabitants[i].GetPlayerID())) // on complete
            {
                obj = Instantiate(playerComplete);
                obj.transform.parent = manualScrollableArea.contentContainer.transform;
                obj.transform.localPosition = new Vector3(0.45f + offset, vertical, 0.0f);
                DoSetActive(obj.transform, true);
                CustomizePlayerUpgraded(obj.transform, allHabitants[i], trainCenter);
            }
            else
            {
                obj = Instantiate(prefabItem);
                obj.transform.parent = manualScrollableArea.contentContainer.transform;
                obj.transform.localPosition = new Vector3(0.45f + offset, vertical, 0.0f);
                DoSetActive(obj.transform, true);
                CustomizeListObject(obj.transform, allHabitants[i], trainCenter.GetTrainCenterType());
            }
        
            // offset also serves as the content length: after n rows it equals 0.58 * n, so 5
            // players give a ContentLength of 2.9.
            offset += horzDistanceOrder;

            list_allPlanes.Add(obj);

            // Storing the panel for later use (to update and clean the space).
            Panel tmpPanel = new Panel(obj, allHabitants[i].GetPlayerID());
            list_panels.Add(tmpPanel);
        }

        vertical += vertDistanceOrders;


        // Setting the visible size of the list
        manualScrollableArea.ContentLength = Mathf.Abs(offset);
    }

    /// <summary>
    /// Destroys every row created so far and empties list_allPlanes.
    /// </summary>
    public void RemoveOrders()
    {
        foreach (tk2dUILayout pln in list_allPlanes)
        {
            Destroy(pln.gameObject);
        }

        list_allPlanes.Clear();
    }
}
