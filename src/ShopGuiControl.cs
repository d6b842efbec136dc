/*
 * Opens, closes and buys from the shop window. OpenShop locks the camera, registers the shop
 * window with gui_manager, spawns the window under this object, wires its close button and lists
 * the user's active goods through ShopScrollControl. A goods tile's buy button reaches BuyGoods on
 * this object, which closes the window and asks ShopControl to buy the item.
 */
using UnityEngine;

public class ShopGuiControl : MonoBehaviour 
{
	[SerializeField]
	private Transform dataObj;
	
	[SerializeField]
	private Transform shopControl;
	
	[SerializeField]
	private GameObject shopWindow;
	
	private GameObject shopWindowRender;
	
	private Vector3 correctingPos = new Vector3(-3.4f, 0f, 15f);
	
	public void OpenShop()
	{
		Debug.Log("Openning Shop");
		
		gui_manager gManager = transform.parent.GetComponent<gui_manager>();
		
		gManager.BlockCamera(true);
		gManager.IncreasePriority();
		gManager.WindowOpened(gui_manager.windowTypes.shop);
		
		shopWindowRender = (GameObject)Instantiate(shopWindow, gManager.GetCameraPos() + correctingPos, Quaternion.identity);			
		shopWindowRender.transform.parent = gameObject.transform;
		
		foreach (Transform i in shopWindowRender.GetComponentsInChildren<Transform>())
		{
			if(i.gameObject.name == "close")
			{
				tk2dButtonOneSprite button = i.gameObject.GetComponent<tk2dButtonOneSprite>();
				
				button.messageName = "CloseShop";
				button.targetObject = gameObject;
			}
		}
		
		UserGoods allUserGoods = dataObj.GetComponentInChildren<UserGoods>();
		shopWindowRender.GetComponent<ShopScrollControl>().ShowOrders(allUserGoods.GetActiveGoods(), dataObj);
	}
	
	public void CloseShop()
	{
		gui_manager gManager = transform.parent.GetComponent<gui_manager>();
		
		gManager.WindowClosed(gui_manager.windowTypes.shop);
		
		Destroy(shopWindowRender);
	}

	public void BuyGoods(int goodsID)
	{		
		// The window is destroyed before the purchase runs; goodsID is the goods item ID that
		// ShopScrollControl sets on the tile's button.
		CloseShop();
		
		shopControl.GetComponent<ShopControl>().BuyItem(goodsID);
	}
}
