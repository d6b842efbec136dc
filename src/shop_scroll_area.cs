/*
 * Fills a tk2d scrollable area with one item per entry of shop_scene_control.list_allships, laid
 * out left to right. Each item is named after its ship ID, which is how
 * shop_scene_control.ChangeSprite finds it again. Each item's button is aimed at "_Control" with
 * the ship ID as param. CustomizeListObject fills in price, currency icon and ship icon.
 */
using UnityEngine;

public class shop_scroll_area : tk2dUIBaseDemoController
{
    public tk2dUILayout prefabItem;
    public tk2dUILayout prefabAltItem;
	
	public tk2dUIScrollableArea manualScrollableArea;
    public tk2dUILayout lastListItem;

    shop_scene_control s_cS;

    /// <summary>
    /// x is the next item's local x, and w is the spacing. Items land at -6, -2.7, 0.6 and so on.
    /// </summary>
    float x = -6f, w = 3.3f;
	
	/// <summary>
	/// a is an index into list_allships, not a ship ID. The coin price is shown unless it is -1.
	/// money_ico is switched to "bux" only for premium ships; otherwise the prefab's sprite stays.
	/// </summary>
	void CustomizeListObject(Transform contentRoot, int a)
    {
        Transform[] child2 = contentRoot.GetComponentsInChildren<Transform>();
        foreach (Transform now_child in child2)
        {
            if (now_child.gameObject.name == "price")
            {
                tk2dTextMesh tmpTMesh = now_child.GetComponent<tk2dTextMesh>();
                if (s_cS.list_allships[a].shop_buy_coins != -1)
                {
                    tmpTMesh.text = s_cS.list_allships[a].shop_buy_coins.ToString();
                }
                else
                {
                    tmpTMesh.text = s_cS.list_allships[a].shop_buy_premium.ToString();
                }
            }

            if (now_child.gameObject.name == "money_ico" && s_cS.list_allships[a].shop_buy_coins == -1)
            {
                tk2dSprite tmpS = now_child.GetComponent<tk2dSprite>();
                tmpS.SetSprite("bux");
                tmpS.MakePixelPerfect();
                
            }

            if(now_child.gameObject.name == "ico")
            {
                tk2dSprite tmpS = now_child.GetComponent<tk2dSprite>();
                tmpS.SetSprite(s_cS.list_allships[a].icon);
                tmpS.MakePixelPerfect();
            }
        }
    }
	
	// Use this for initialization
	void Start () 
    {
        s_cS = GameObject.Find("_Control").GetComponent<shop_scene_control>();

        if(s_cS == null)
        {
            Debug.LogError("s_cS is null");
        }

        // This reads list_allships as it is when this Start runs, and an empty list creates no
        // items.
        for (int i = 0; i < s_cS.list_allships.Count; i++)
        {
            Debug.Log("+++");
            tk2dUILayout item = (tk2dUILayout)Instantiate(prefabItem);
            item.transform.parent = manualScrollableArea.contentContainer.transform;

            
            item.transform.localPosition = new Vector3(x, -3.7f, -10);
            item.transform.name = s_cS.list_allships[i].shipTypeID.ToString();

            tk2dButtonParam tmpParam = item.GetComponent<tk2dButtonParam>();
            tmpParam.targetObject = GameObject.Find("_Control");
            tmpParam.param = s_cS.list_allships[i].shipTypeID;

            DoSetActive(item.transform, true);
            CustomizeListObject(item.transform, i);

            x += w;
        }
        // ContentLength is a fixed 8.0, whatever the number of items.
        manualScrollableArea.ContentLength = 8.0f;

        Debug.Log("X is " + x.ToString());

    }
	
}
