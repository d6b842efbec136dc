/*
 * Builds a scrolling list of berths for sale. ShowBerths clones a hidden prefab row once for each
 * entry in the user_berths berthToSale list and stacks the rows downward. CustomizeListObject
 * fills each row's name, icon, price and currency, and wires its place button to send
 * "ChooseBerth" with the berth type to guiObj. A berth that is free or already in storage gets an
 * alternate button plus a badge showing the stored count.
 */
using UnityEngine;

public class gui_berth_scroll_control : tk2dUIBaseDemoController
{
	void CustomizeListObject(GameObject dataObj, Transform contentRoot, int i)
    {
		bool isHaveBerth = false;
		// The stored count for this berth's type drives both the button swap and the count badge
		// below.
		int hasBerths = dataObj.GetComponent<user_berths>().GetBerthsOnStorage(dataObj.GetComponent<user_berths>().berthToSale[i].GetBerthType());
		if (hasBerths > 0){
			isHaveBerth = true;
		}


		Transform[] trsForms = contentRoot.GetComponentsInChildren<Transform>();
		foreach (Transform trs in trsForms)
		{
			if (trs.gameObject.name == "name")
            {
                tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = dataObj.GetComponent<user_berths>().berthToSale[i].GetName();
            }
			if (trs.gameObject.name == "img")
            {
                tk2dSprite txm = trs.GetComponent<tk2dSprite>();
				txm.SetSprite(dataObj.GetComponent<user_berths>().berthToSale[i].GetIcon());
            }
            if (trs.gameObject.name == "cost")
            {
                tk2dTextMesh txm = trs.GetComponent<tk2dTextMesh>();
				txm.text = dataObj.GetComponent<user_berths>().berthToSale[i].GetPrice().ToString();
            }
			if (trs.gameObject.name == "money_icon")
			{
				// Only a premium price switches the currency icon to "bux"; other price types keep
				// the prefab's sprite.
				if (dataObj.GetComponent<user_berths>().berthToSale[i].GetPriceType() == user_resources.resTypes.premium){
					tk2dSprite spr = trs.GetComponent<tk2dSprite>();
					spr.SetSprite("bux");
				}
			}
			if (trs.gameObject.name == "place")
            {
				// For free or owned berths the paid place plate is hidden, and the click is routed
				// through the free object of berth_plashka_control instead.
				if ((dataObj.GetComponent<user_berths>().berthToSale[i].GetPriceType() == user_resources.resTypes.free) || (isHaveBerth == true)){
					trs.gameObject.SetActive(false);	// Прячем плашку с местом
					GameObject freeBerth = contentRoot.GetComponent<berth_plashka_control>().free;
					freeBerth.SetActive(true);			// Показываем вместо этого кнопку с местом в которую просят приказать долго жить (но не здесь)
					tk2dButtonParam btnParam = freeBerth.GetComponent<tk2dButtonParam>();
					btnParam.targetObject = guiObj;
					btnParam.messageName = "ChooseBerth";
					btnParam.param = dataObj.GetComponent<user_berths>().berthToSale[i].GetIntType();
				}
				else{
					tk2dButtonParam btnParam = trs.GetComponent<tk2dButtonParam>();
					btnParam.targetObject = guiObj;
					btnParam.messageName = "ChooseBerth";
					btnParam.param = dataObj.GetComponent<user_berths>().berthToSale[i].GetIntType();
				}
			}
        };
		if (isHaveBerth){
			GameObject nowHasBerth = contentRoot.GetComponent<berth_plashka_control>().nowHas;
			nowHasBerth.SetActive(true);
			nowHasBerth.GetComponentInChildren<tk2dTextMesh>().text = hasBerths.ToString();
		}
    }
	GameObject guiObj;
    public tk2dUILayout prefabItem;
    public tk2dUIScrollableArea manualScrollableArea;
    public tk2dUILayout lastListItem;

	//------------------------
    //       showBerths
	//------------------------
    public void ShowBerths(GameObject dataObj, GameObject guiObj)
    {
		// Stored first, because every row's button target is read from this field during
		// customisation.
		this.guiObj = guiObj;
        // Hide prefabItem
        DoSetActive(prefabItem.transform, false);

        // Generate list
		float y = -0.2f;
		float step = 0.32f;
        // Example: three berths place rows at y -0.2, -0.52 and -0.84; y ends at -1.16, is stepped
        // back to -0.84, and the content length becomes 1.14.
        for (int i = 0; i < dataObj.GetComponent<user_berths>().berthToSale.Count; i++)
        {
            tk2dUILayout item = Instantiate(prefabItem);
            item.transform.parent = manualScrollableArea.contentContainer.transform;
            item.transform.localPosition = new Vector3(0.45f, y, 1.71f);
            DoSetActive(item.transform, true);
            CustomizeListObject(dataObj, item.transform, i);
			y -= step;
        }
		y += step;
		manualScrollableArea.ContentLength = Mathf.Abs(y) + 0.3f;
    }
}
