/*
 * Shows up to four active missions from the shared controlScript as stacked panels, and swaps each
 * finished mission for the next one with an animation. Start builds a panel for each slot that
 * holds a mission. When a mission is complete, Start also adds a marker button that carries its
 * slot index. FinishMission only raises the mission's downScale flag. Update then shrinks the
 * panel, pays the reward, gives the slot the next mission ID, builds its panel and grows it back.
 * All animation state lives on the mission records in controlScript, so it outlasts this
 * component.
 */
using UnityEngine;

public class gui_missions_generate : MonoBehaviour {

	public GameObject panelCasual;
	public GameObject panelEvent;
	public GameObject completeMission;

	private GameObject cMRender;

	private controlScript cS;

	/// <summary>
	/// One panel per mission slot, indexed like cS.activeMissions; Update replaces an entry when
	/// its mission turns over.
	/// </summary>
	private GameObject[] am = new GameObject[4];

	// Use this for initialization
	void Start () {

		cS = GameObject.Find("_Control").GetComponent<controlScript>();

		for (int m=0; m<4; m++)
		{
			// -1 marks an empty slot; any other value indexes list_allMissions.
			if (cS.activeMissions[m]!=-1)
			{
				Debug.Log ("B Is " + m);
				Debug.Log ("aM Is " + cS.activeMissions[m].ToString());
				CreatePanel(m);
				
				Component[] allChildren = (am[m].transform).GetComponentsInChildren<Transform>();
				foreach (Transform c in allChildren)
				{
					if (cS.list_allMissions[cS.activeMissions[m]].isComplete)
					{
						// The marker sits 2.5 to the right and 0.2 below its panel's offset, e.g.
						// slot 1 at y -0.5 against the panel's -0.3; parenting it to am[m] means
						// Destroy(am[m]) removes it too.
						cMRender = Instantiate(completeMission, transform.position + new Vector3 (2.5f, 1.3f - 1.8f * m, -1), Quaternion.identity) as GameObject;
						tk2dButtonParam butt = cMRender.GetComponentInChildren<tk2dButtonParam>();
						butt.targetObject = gameObject;
						// The param is the slot index m, not the mission ID, as FinishMission and
						// CloseMission index activeMissions by slot.
						butt.param = m;
						cMRender.transform.parent = am[m].transform;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds the panel of the mission in slot m for its type and fills its destination, count,
	/// reward and progress. A global_type other than 0 or 1 leaves am[m] unset, so the parenting
	/// would fail.
	/// </summary>
	private void CreatePanel (int m)
	{
		if (cS.list_allMissions[cS.activeMissions[m]].global_type == 0)
			am[m] = Instantiate(panelCasual, transform.position + new Vector3(0, 1.5f - 1.8f * m, -1), Quaternion.identity) as GameObject;
		else if (cS.list_allMissions[cS.activeMissions[m]].global_type == 1)
			am[m] = Instantiate(panelEvent, transform.position + new Vector3(0, 1.5f - 1.8f * m, -1), Quaternion.identity) as GameObject;

		am[m].transform.parent = transform;

		foreach (Transform c in am[m].GetComponentsInChildren<Transform>())
		{
			if (c.gameObject.name == "destination")
			{
				tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
				test_text.text = cS.list_allMissions[cS.activeMissions[m]].targetName;
			}
			
			if (c.gameObject.name == "count")
			{
				tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
				test_text.text = cS.list_allMissions[cS.activeMissions[m]].count_task.ToString();
			}
			
			if (c.gameObject.name == "reward")
			{
				tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
				test_text.text = cS.list_allMissions[cS.activeMissions[m]].reward.ToString();
			}

			if (c.gameObject.name == "progress")
			{
				tk2dTextMesh test_text = c.GetComponent<tk2dTextMesh>();
				test_text.text = cS.list_allMissions[cS.activeMissions[m]].count_now.ToString();
			}
		}
	}

	private void FinishMission (int type)
	{
		// Calling it again mid-animation just sets the flag to true again; the shrink, payout and
		// replacement happen in Update on later frames.
		cS.list_allMissions[cS.activeMissions[type]].downScale = true;
		Debug.Log ("finish " + type);
	}

	private void CloseMission (int m)
	{
		// Applies the current shrink progress to the panel height without advancing it.
		am[m].transform.localScale = new Vector3 (1f, 1 - cS.list_allMissions[cS.activeMissions[m]].downScaleT, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
		for (int m=0; m<4; m++)
		{
			if (cS.activeMissions[m]!=-1)
			{
				if (cS.list_allMissions[cS.activeMissions[m]].downScale)
				{
					// downScaleT rises by twice the frame time, so the shrink lasts about half a
					// second, e.g. roughly 30 frames at 60 fps.
					if (cS.list_allMissions[cS.activeMissions[m]].downScaleT < 1)
					{
						cS.list_allMissions[cS.activeMissions[m]].downScaleT+=Time.deltaTime*2;
						am[m].transform.localScale = new Vector3 (1f, 1 - cS.list_allMissions[cS.activeMissions[m]].downScaleT, 1);
					}
					else if (cS.list_allMissions[cS.activeMissions[m]].downScaleT >= 0)
					{
						// The reward is paid on the first frame downScaleT reaches 1, and
						// downScale is cleared in that same frame.
						cS.res_bux += cS.list_allMissions[cS.activeMissions[m]].reward;
						Destroy (am[m]);
						
						cS.list_allMissions[cS.activeMissions[m]].downScale = false;
						cS.list_allMissions[cS.activeMissions[m]].downScaleT = 0;
						cS.list_allMissions[cS.activeMissions[m]].isFinished = true;
						
						Debug.Log (cS.lastMissionID.ToString());
						// The slot takes the next mission ID in sequence, so list_allMissions must
						// already hold an entry at lastMissionID.
						cS.activeMissions[m] = cS.lastMissionID;
						cS.lastMissionID++;
						
						// The replacement uses the panel for the new mission's type and fills its
						// texts, as Start does.
						CreatePanel(m);
						// Starting at zero height hides the new panel until the upScale branch
						// grows it.
						am[m].transform.localScale = new Vector3 (1f, 0, 1);
							
						cS.list_allMissions[cS.activeMissions[m]].upScale = true;
					}
				}
				else if (cS.list_allMissions[cS.activeMissions[m]].upScale)
				{
					// The growth mirrors the shrink, from zero to full height in about half a
					// second; then the flag and timer reset, so the same mission can animate
					// again.
					if (cS.list_allMissions[cS.activeMissions[m]].upScaleT < 1)
					{
						cS.list_allMissions[cS.activeMissions[m]].upScaleT+=Time.deltaTime*2;
						am[m].transform.localScale = new Vector3 (1f, cS.list_allMissions[cS.activeMissions[m]].upScaleT, 1);
					}
					else if (cS.list_allMissions[cS.activeMissions[m]].upScaleT >= 1)
					{
						cS.list_allMissions[cS.activeMissions[m]].upScale = false;
						cS.list_allMissions[cS.activeMissions[m]].upScaleT = 0;
					}
				}
			}
		}
	}
}
