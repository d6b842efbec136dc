/*
 * Builds the bus selection list on Start from controlScript's list_allBusses, one cloned prefab
 * row per bus. The rows are kept in list_allPlanes so that UpdateButtons can refresh one row by id
 * later. CustomizeListObject sets each row's state from the player's level and the bus's unlocked
 * and skipped flags. The current bus gets no place button and an unlocked bus sends
 * "SwitchBusMain". A bus reachable by level or skip shows a buy button sending "BusBuyQuestion",
 * and a level-locked bus shows an unlock button sending "BusUnlockQuestion". Every button message
 * targets "_GUIControl".
 */
using System.Collections.Generic;
using UnityEngine;


public class gui_busses_scroll_control : tk2dUIBaseDemoController
{
	/// <summary>
	/// Rows in the same order as list_allBusses, so index k here pairs with bus k.
	/// </summary>
	List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();

	void CustomizeListObject(Transform contentRoot, int i)
    {
		Transform[] trsForms = contentRoot.GetComponentsInChildren<Transform>();

		foreach (Transform trs in trsForms)
		{
			if (trs.gameObject.name == "name"){
				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.list_allBusses[i].name;
			}
			if (trs.gameObject.name == "ppl")
			{

                tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.list_allBusses[i].pplCapacity.ToString();
				// Capacity and speed are hidden only while the bus is level-locked and neither
				// unlocked nor skipped; the level and level_count branches below use the exact
				// opposite test.
				if (cS.res_level < cS.list_allBusses[i].level && cS.list_allBusses[i].unlocked == false && cS.list_allBusses[i].skipped == false){
					DoSetActive(trs, false);
				}
			}
			if (trs.gameObject.name == "speed"){

				tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = cS.list_allBusses[i].speed.ToString();
				if (cS.res_level < cS.list_allBusses[i].level && cS.list_allBusses[i].unlocked == false && cS.list_allBusses[i].skipped == false){
					DoSetActive(trs, false);
				}
			}
			if (trs.gameObject.name == "img"){
				tk2dSprite spr = trs.GetComponent<tk2dSprite>();
				spr.SetSprite(spr.GetSpriteIdByName(cS.list_allBusses[i].spriteName));
				// Resizes the sprite to its native pixel size after the image is swapped.
				spr.MakePixelPerfect();
			}
			if (trs.gameObject.name == "level"){
				if (cS.res_level >= cS.list_allBusses[i].level || cS.list_allBusses[i].unlocked == true || cS.list_allBusses[i].skipped == true){
					DoSetActive(trs, false);
				}
			}
			if (trs.gameObject.name == "level_count"){
				if (cS.res_level >= cS.list_allBusses[i].level || cS.list_allBusses[i].unlocked == true || cS.list_allBusses[i].skipped == true){
					DoSetActive(trs, false);
				}
				else{
					tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
					txm.text = cS.list_allBusses[i].level.ToString();
				}
			}
			if (trs.gameObject.name == "place"){
				// Branch order sets priority: the current bus first, then an unlocked one, then
				// one reachable by level or skip, then a locked one.
				if (cS.busType == cS.list_allBusses[i].id){
					DoSetActive(trs, false);
				}
				else if (cS.list_allBusses[i].unlocked == true){
					tk2dButtonParam btnParam = trs.GetComponent<tk2dButtonParam>();
					btnParam.targetObject = GameObject.Find("_GUIControl");
					btnParam.messageName = "SwitchBusMain";
					btnParam.param = cS.list_allBusses[i].id;
				}
				else if (cS.res_level >= cS.list_allBusses[i].level || cS.list_allBusses[i].skipped == true){
					tk2dSprite spr = trs.GetComponent<tk2dSprite>();
					spr.SetSprite("buyship");
					Transform[] trsForms2 = trs.GetComponentsInChildren<Transform>();
					foreach (Transform trs2 in trsForms2){
						if (trs2.gameObject.name == "button"){
							DoSetActive(trs2, false);
						}
						if (trs2.gameObject.name == "button2"){
							tk2dTextMesh txm = trs2.GetComponent<tk2dTextMesh>();
							// A buy_premium of -1 falls back to showing the coin price.
							if (cS.list_allBusses[i].buy_premium != -1){
								txm.text = cS.list_allBusses[i].buy_premium.ToString();
							}
							else{
								txm.text = cS.list_allBusses[i].buy_coins.ToString();
							}
						}
					}
					tk2dButtonParam btnParam = trs.GetComponent<tk2dButtonParam>();
					btnParam.targetObject = GameObject.Find("_GUIControl");
					btnParam.messageName = "BusBuyQuestion";
					btnParam.param = cS.list_allBusses[i].id;
					btnParam.buttonDownSprite = "buyship";
					btnParam.buttonUpSprite = "buyship";
					btnParam.buttonPressedSprite = "buyship";
				}
				else if (cS.res_level < cS.list_allBusses[i].level && cS.list_allBusses[i].unlocked == false){
					tk2dSprite spr = trs.GetComponent<tk2dSprite>();
					spr.SetSprite("unlock");
					Transform[] trsForms2 = trs.GetComponentsInChildren<Transform>();
					foreach (Transform trs2 in trsForms2){
						if (trs2.gameObject.name == "button"){
							DoSetActive(trs2, false);
						}
						if (trs2.gameObject.name == "button2"){
							tk2dTextMesh txm = trs2.GetComponent<tk2dTextMesh>();
							// The unlock price is five per missing level: a level-8 bus at player
							// level 5 shows 15.
							int i_tmp = ((cS.list_allBusses[i].level - cS.res_level) * 5);
							txm.text = i_tmp.ToString();
						}
					}
					tk2dButtonParam btnParam = trs.GetComponent<tk2dButtonParam>();
					btnParam.targetObject = GameObject.Find("_GUIControl");
					btnParam.messageName = "BusUnlockQuestion";
					btnParam.param = cS.list_allBusses[i].id;
					btnParam.buttonDownSprite = "unlock";
					btnParam.buttonUpSprite = "unlock";
					btnParam.buttonPressedSprite = "unlock";
				}
			}
        };
    }
	
	GameObject guiObj;
    public tk2dUILayout prefabItem;
	public tk2dUILayout prefabAltItem;
    public tk2dUIScrollableArea manualScrollableArea;
    public tk2dUILayout lastListItem;
	controlScript cS;
	gui_message_hendler gMH;

	//------------------------
    //       Start
	//------------------------
    void Start()
    {
		cS = GameObject.Find("_Control").GetComponent<controlScript>();
		// Debug.Break pauses the editor so the missing controlScript can be inspected.
		if (cS == null)
		{
			Debug.LogWarning("OMG CS IS NULL");
			Debug.Break();
		}
		gMH = GameObject.Find("_GUIControl").GetComponent<gui_message_hendler>();
        // Hide prefabItem
        DoSetActive(prefabItem.transform, false);

        // Generate list
		float y = -0.2f;
		float step = 0.32f;
        for (int i = 0; i < cS.list_allBusses.Count; i++)
        {
            tk2dUILayout item = Instantiate(prefabItem);
            item.transform.parent = manualScrollableArea.contentContainer.transform;
            item.transform.localPosition = new Vector3(0.45f, y, 0.0f);
            DoSetActive(item.transform, true);
            CustomizeListObject(item.transform, i);
			y -= step;
			// Kept so that UpdateButtons can find this row again by its index.
			list_allPlanes.Add(item);
        }
		y += step;
	    manualScrollableArea.ContentLength = Mathf.Abs(y)+0.3f;
    } 
	
    /// <summary>
    /// The one-based id becomes a list index, so bus ids must equal their position plus one for the
    /// right row to change.
    /// </summary>
    public void UpdateButtons(int id){
		id--;
		list_allPlanes[id].GetComponent<gui_busses_showUnlockedInfo>().ShowInfo();
		Transform[] trsForms = list_allPlanes[id].GetComponentsInChildren<Transform>();
		foreach (Transform trs in trsForms){
			// Only an unlocked bus has its button rewired to SwitchBusMain and relabelled; the
			// level labels are hidden in every case.
			if (trs.gameObject.name == "place" && cS.list_allBusses[id].unlocked == true){
				tk2dSprite spr = trs.GetComponent<tk2dSprite>();
				spr.SetSprite("place");
					tk2dButtonParam btnParam = trs.GetComponent<tk2dButtonParam>();
					btnParam.targetObject = GameObject.Find("_GUIControl");
					btnParam.messageName = "SwitchBusMain";
					btnParam.param = cS.list_allBusses[id].id;
					btnParam.buttonPressedSprite = "place";
					btnParam.buttonUpSprite = "place";
					btnParam.buttonDownSprite = "place";
					Transform[] trsForms2 = trs.GetComponentsInChildren<Transform>();
					foreach (Transform trs2 in trsForms2){
						if (trs2.gameObject.name == "button"){
							tk2dTextMesh txm = trs2.GetComponent<tk2dTextMesh>();
							txm.text = "place";
						}
						if (trs2.gameObject.name == "button2"){
							tk2dTextMesh txm = trs2.GetComponent<tk2dTextMesh>();
							txm.text = "place";
						}
					}
			}
			if (trs.gameObject.name == "level"){
				trs.gameObject.SetActive(false);
			}
			if (trs.gameObject.name == "level_count"){
				trs.gameObject.SetActive(false);
			}
		}
    }
}
