/*
 * Builds a vertical list of matches and picks the row prefab from each match's status: opened,
 * winned, or any other status as failed. CustomizeListObject fills each row. It looks up the
 * opposing team under dataObj, writes scores and difficulty, wires the place button to send
 * StartMatch with the match ID to the parent, and keeps one of two popularity markers. Update
 * calls the parent's MatchesGuiSelector.UpdateTimer every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchSelectorScrollControl : tk2dUIBaseDemoController 
{
	public tk2dUILayout prefabItem;
    public tk2dUILayout matchWinned;
    public tk2dUILayout matchFailed;
    public tk2dUIScrollableArea manualScrollableArea; // the manual bar version of the scrollable area

    public tk2dUILayout lastListItem;
    public tk2dUILayout playerIdle;
    public tk2dUILayout playerInTime;
    public tk2dUILayout playerComplete;

    [SerializeField]
    Transform dataObj;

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
    /// The popularity threshold is 5: a value of 5 or more hides less15, and anything below hides
    /// more15, so a popularity of 3 leaves only less15 visible. The place button is hidden unless
    /// GetMatchStatus is opened. Children with other names are left as the prefab had them.
    /// </summary>
    void CustomizeListObject(Transform contentRoot, Match tmpMatch, int popularity)

    {
        EnemyTeam team = dataObj.GetComponentInChildren<UsersEnemyTeams>().GetTeamByID(tmpMatch.GetTeamID());

        Component[] tkuiItems = contentRoot.GetComponentsInChildren<Transform>();
     
        foreach (Transform childs in tkuiItems)
        {
            if (childs.gameObject.name == "teamName")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = team.GetName();
                continue;
            }

            if (childs.gameObject.name == "logo")
            {
                var sprite = childs.GetComponent<tk2dSprite>();
                sprite.SetSprite(team.GetLogo());
                continue;
            }

            if (childs.gameObject.name == "result")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = tmpMatch.GetScore().ToString();
                continue;
            }

            if (childs.gameObject.name == "power")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = tmpMatch.GetDificultyPts().ToString();
                continue;
            }

            if (childs.gameObject.name == "enemyResult")
            {
                var label = childs.GetComponent<tk2dTextMesh>();
                label.text = tmpMatch.GetEnemyScore().ToString();
                continue;
            }
    
            if (childs.gameObject.name == "place")
            {
                if (tmpMatch.GetMatchStatus() != Match.matchStates.opened)
                {
                    childs.gameObject.SetActive(false);
                    continue;
                }
                tk2dButtonOneSprite button = childs.GetComponent<tk2dButtonOneSprite>();
                button.targetObject = gameObject.transform.parent.gameObject;
                button.messageName = "StartMatch";
                button.param = tmpMatch.GetMatchID();
                continue;
            }

            if (childs.gameObject.name == "less15" && popularity >= 5)
            {
                childs.gameObject.SetActive(false);
                continue;
            }

            if (childs.gameObject.name == "more15" && popularity < 5)
            {
                childs.gameObject.SetActive(false);
                continue;
            }

        }
    }


    public void ShowOrders(Transform dataObj, List<Match> tmpMatches, gui_manager gM)
    {
        // Stored before any row is filled, because CustomizeListObject reads it for the team
        // lookup.
        this.dataObj = dataObj;
        float offset = 0.0f;
        float vertical = -0.2f;
        float vertDistanceOrders = 0.38f;
        float horzDistanceOrder = 0.58f;

        for (int i = 0; i < tmpMatches.Count; i++)
        {
            tk2dUILayout obj;
            if (tmpMatches[i].GetStatus() == Match.matchStates.opened)
            {
                obj = Instantiate(prefabItem);
                // Only rows for opened matches receive the language control from gui_manager.
                obj.GetComponent<LangInit>().SetLangControl(gM.GetLangControl());
            }
            else if (tmpMatches[i].GetStatus() == Match.matchStates.winned)
            {
                obj = Instantiate(matchWinned);
            }
            else
            {
                obj = Instantiate(matchFailed);
            }

            // This resource value decides which popularity marker each row keeps.
            int popularity = dataObj.GetComponentInChildren<Users_resources>().GetResourceValue(Resource.resourcesTypes.popularity);


            obj.transform.parent = manualScrollableArea.contentContainer.transform;
            obj.transform.localPosition = new Vector3(0.45f + offset, vertical, 0.0f);
            DoSetActive(obj.transform, true);
            CustomizeListObject(obj.transform, tmpMatches[i], popularity);

            list_allPlanes.Add(obj);

            // vertical starts at -0.2 and drops by 0.38 per row, and its absolute value becomes
            // the content length: after 3 rows it is -1.34, giving 1.34.
            vertical -= vertDistanceOrders;
      
        }

        // Setting the visible size of the list
        manualScrollableArea.ContentLength = Mathf.Abs(vertical);
    }

    /// <summary>
    /// Destroys every row created by ShowOrders and empties list_allPlanes.
    /// </summary>
    public void RemoveOrders()
    {
        foreach (tk2dUILayout pln in list_allPlanes)
        {
            Destroy(pln.gameObject);
        }

        list_allPlanes.Clear();
    }

    /// <summary>
    /// Runs every frame, fetching the parent's MatchesGuiSelector with GetComponent each time.
    /// </summary>
    public void Update()
    {
        transform.parent.GetComponent<MatchesGuiSelector>().UpdateTimer();
    }
}
