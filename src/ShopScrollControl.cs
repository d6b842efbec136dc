/*
 * Fills the shop window's horizontal scroll area with at most one tile per goods item. For each
 * item, ShowOrders walks its goods in order and shows the first one not yet purchased as a buyable
 * tile. If every good is purchased, the last one gets the alternate final tile. Tiles are placed
 * 0.58 units apart and recorded in list_allPlanes for RemoveOrders.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopScrollControl : tk2dUIBaseDemoController 
{
    public tk2dUILayout prefabItem;
    public tk2dUILayout prefabAltItem;
    public tk2dUIScrollableArea manualScrollableArea;
    public tk2dUILayout lastListItem;
    public tk2dUILayout playerIdle;
    public tk2dUILayout playerInTime;
    public tk2dUILayout playerComplete;
	
    [SerializeField]
	private GameObject dataObj;
	
    List<tk2dUILayout> list_allPlanes = new List<tk2dUILayout>();
    List<Panel> list_panels = new List<Panel>();
	
    /// <summary>
    /// Fills a buyable tile with the good's name, price and requirements. Its start button is
    /// pointed at the parent with BuyGoods and the goods item ID, not the good's own ID.
    /// </summary>
    private void CustomizeListObject(Transform contentRoot, Goods goods, int goodsItemID)
    {
        Transform[] all = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform i in all)
        {
            if (i.gameObject.name == "title")
            {
                tk2dTextMesh text = i.GetComponent<tk2dTextMesh>();

                text.text = goods.GetName();
            }

			else if(i.gameObject.name == "value")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = goods.GetPriceValue().ToString();
			}

			else if(i.gameObject.name == "requirements")
			{
				tk2dTextMesh text =  i.GetComponent<tk2dTextMesh>();
				
				text.text = goods.GetRequirements().ToString();
			}

			else if(i.gameObject.name == "start")
			{
				tk2dButtonOneSprite button = i.GetComponent<tk2dButtonOneSprite>();
				
				// The window is parented to the ShopGuiControl object, so the parent is the one
				// that receives BuyGoods.
				button.targetObject = transform.parent.gameObject;
				button.messageName = "BuyGoods";
				button.param = goodsItemID;
			}
        }
    }
	
    /// <summary>
    /// Fills the final tile with the good's name and fixed body text.
    /// </summary>
    private void CustomizeFinalObject(Transform contentRoot, Goods goods)
    {
        Transform[] all = contentRoot.GetComponentsInChildren<Transform>();
		
        foreach (Transform i in all)
        {
            if (i.gameObject.name == "title")
            {
                tk2dTextMesh text = i.GetComponent<tk2dTextMesh>();

                text.text = goods.GetName();
            }
			
			if (i.gameObject.name == "text")
            {
                tk2dTextMesh text = i.GetComponent<tk2dTextMesh>();

                text.text = "Hello world";
            }
        }
    }

	public void ShowOrders(List<GoodsItem> allGoodItems, Transform dataObj)
    {
		Debug.Log("Was shown " + allGoodItems.Count);

        float startVal = 0f;
        float startValShift = -0.2f;
        float sizeObj = 0.38f;
        float horShift = 0.58f;

        for (int i = 0; i < allGoodItems.Count; ++i)
        {
			tk2dUILayout newLayout;
			
			UserGoods userG = dataObj.GetComponentInChildren<UserGoods>();

            // The loop breaks after placing a tile, so each goods item yields at most one tile,
            // and an item with zero goods yields none.
            for (int j = 0; j < allGoodItems[i].GetGoodsCount(); ++j)
            {
				if(allGoodItems[i].GetGoodByPos(j).IsPurchased())
				{
					// Purchased goods are passed over until the last position. With goods
					// purchased, purchased, unpurchased, the tile is for position 2; if all three
					// are purchased, position 2 gets the final tile.
					if(allGoodItems[i].GetGoodsCount() == j + 1)
					{
						newLayout = Instantiate(prefabAltItem) as tk2dUILayout;
						newLayout.transform.parent = manualScrollableArea.contentContainer.transform;
						// Tiles start at x 0.45 and advance by 0.58, so the second tile sits at
						// 1.03.
						newLayout.transform.localPosition = new Vector3(0.45f + startVal, startValShift, 0f);
						
						DoSetActive(newLayout.transform, true);
						CustomizeFinalObject(newLayout.transform, allGoodItems[i].GetGoodByPos(j));
						
						list_allPlanes.Add(newLayout);
						
						startVal += horShift;
						
						break;
					}
				}
				else
				{
					newLayout = Instantiate(prefabItem) as tk2dUILayout;
					newLayout.transform.parent = manualScrollableArea.contentContainer.transform;
					newLayout.transform.localPosition = new Vector3(0.45f + startVal, startValShift, 0f);
					
					DoSetActive(newLayout.transform, true);
					CustomizeListObject(newLayout.transform, allGoodItems[i].GetGoodByPos(j), allGoodItems[i].GetGoodItemID());
					
					list_allPlanes.Add(newLayout);
					
					startVal += horShift;
					
					break;
				}
            }
        }

        startValShift += sizeObj;

        // Content length is the tile count times 0.58; three tiles give 1.74.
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
