/*
 * Shows a badge with the number of completed missions among the four active mission slots, created
 * under _GUIObject when first needed and destroyed when the count falls to zero. UpdateNotifs
 * recounts from controlScript on every call; Start calls it once.
 */
using UnityEngine;

public class notifs_control : MonoBehaviour
{
    controlScript cS;

    public GameObject notifPrefab;
    private GameObject notifPrefabRender;
    private short notifCount = 0;
    private bool isRendered = false;

    void Start()
    {
        cS = GameObject.Find("_Control").GetComponent<controlScript>();
        UpdateNotifs();
    }

    public void UpdateNotifs()
    {
        notifCount = 0;

        // Four slots are read, -1 for an empty one and otherwise an index into list_allMissions;
        // e.g. [3, -1, 7, 2] with missions 3 and 2 complete gives 2.
        for(int i = 0; i < 4; i++)
        {
            if(cS.activeMissions[i] != -1)
            {
                if(cS.list_allMissions[cS.activeMissions[i]].isComplete)
                    notifCount++;
            }
        }

        // With zero finished missions the badge is removed.
        if(notifCount != 0)
        {
            // isRendered keeps a single badge instance; later calls only change its text.
            if (!isRendered)
            {
                notifPrefabRender = Instantiate(notifPrefab, GameObject.Find("_GUIObject").transform.position + new Vector3(-5.39f, -3.29f, -1.0f), Quaternion.identity);
                notifPrefabRender.transform.parent = GameObject.Find("_GUIObject").transform;
                isRendered = true;
            }

            tk2dTextMesh tmp_text = notifPrefabRender.GetComponentInChildren<tk2dTextMesh>();
            tmp_text.text = notifCount.ToString();
        }
        else if (isRendered)
        {
            Destroy(notifPrefabRender);
            isRendered = false;
        }
    }
}
