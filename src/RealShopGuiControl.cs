/*
 * Opens one shop window at a time in front of the camera and routes its buttons back to this
 * object. OpenRealShop picks the prefab from shopType, tells gui_manager a realShop window is
 * open, and wires buttons found by child name: slots pos0 to pos5, plus close and tab-switch
 * buttons. Slot params encode shop type and slot as type*100 + slot, which BuyItem or BuyPremium
 * receives. realShopRender holds the open window, and CloseRealShop destroys it and reports the
 * window closed.
 */
using UnityEngine;

public class RealShopGuiControl : MonoBehaviour {

	/// <summary>
	/// Enum order matters: OpenRealShop casts the value to int for slot params and checks for 0
	/// (coinsDefault) to choose BuyItem over BuyPremium, so reordering changes both.
	/// </summary>
	public enum shopType {coinsDefault, premiumDefault, premiumLadder, noResPremiumDefault}
	
	[SerializeField]private Transform dataObj;
	[SerializeField]private Transform realShopObj;
	
	[SerializeField]private GameObject coinsShop;
	[SerializeField]private GameObject premiumShop;
	[SerializeField]private GameObject premiumLadder;
	[SerializeField]private GameObject IAPcontrol;
	
	/// <summary>
	/// Set only in the coinsDefault case of OpenRealShop and cleared by CloseRealShop; BuyItem
	/// reads it to choose a virtual rather than a real purchase.
	/// </summary>
	private bool isVirtual = false;
	
	/// <summary>
	/// The open shop window; opening another replaces this reference, so switching shops closes
	/// first, as OpenCoins and OpenPremium do.
	/// </summary>
	GameObject realShopRender;
	
	/// <summary>
	/// Offset from the camera position, so the window appears wherever the camera currently is.
	/// </summary>
	Vector3 realShopPos = new Vector3 (-3.4f, 0, 15);
	
	public void AddPremium () {
		Debug.Log("Code for add premium");
		OpenRealShop(shopType.premiumDefault);
		return;
	}
	
	public void AddCoins () {
		Debug.Log("Code for add coins");
		OpenRealShop(shopType.coinsDefault);
		return;
	}
	
	public void OpenRealShop (shopType type) {
		
		gui_manager tmpC = transform.parent.GetComponent<gui_manager>();
		
		// Blocks camera input, raises GUI priority and registers the realShop window with
		// gui_manager.
		tmpC.BlockCamera (true);
		tmpC.IncreasePriority();
		tmpC.WindowOpened( gui_manager.windowTypes.realShop );
		
		switch (type) {
			
		case shopType.coinsDefault:
			realShopRender = GameObject.Instantiate(coinsShop, tmpC.GetCameraPos() + realShopPos, Quaternion.identity) as GameObject;
			realShopRender.transform.parent = gameObject.transform;
			isVirtual = true;
			realShopRender.GetComponent<LangInit>().SetLangControl(tmpC.GetLangControl());
			break;
			
		case shopType.premiumDefault:
			realShopRender = GameObject.Instantiate(premiumShop, tmpC.GetCameraPos() + realShopPos, Quaternion.identity) as GameObject;
			realShopRender.transform.parent = gameObject.transform;
			realShopRender.GetComponent<LangInit>().SetLangControl(tmpC.GetLangControl());
			break;
			
		case shopType.noResPremiumDefault:
			realShopRender = GameObject.Instantiate(premiumShop, tmpC.GetCameraPos() + realShopPos, Quaternion.identity) as GameObject;
			realShopRender.transform.parent = gameObject.transform;
				realShopRender.GetComponent<RealShopInfo>().ShowNoRes();
				realShopRender.GetComponent<LangInit>().SetLangControl(tmpC.GetLangControl());
			break;
			
			case shopType.premiumLadder:
			realShopRender = GameObject.Instantiate(premiumLadder, tmpC.GetCameraPos() + realShopPos, Quaternion.identity) as GameObject;
			realShopRender.transform.parent = gameObject.transform;
			break;
			
		}
		
		foreach (Transform trans in realShopRender.GetComponentsInChildren<Transform>() ) {
					
			if (trans.name == "pos0") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				// Only coinsDefault (0) slots buy through BuyItem; every other shop type buys
				// through BuyPremium.
				if ( (int) type == 0 ) {
				currentButton.messageName = "BuyItem";
				} else {
				currentButton.messageName = "BuyPremium";
				}
				// Param is slot + type*100: premiumDefault slot 3 gives 103, coinsDefault slot 2
				// gives 2, premiumLadder slot 0 gives 200.
				currentButton.param = 0+(int)type*100;
				
			} else if (trans.name == "pos1") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				if ( (int) type == 0 ) {
				currentButton.messageName = "BuyItem";
				} else {
				currentButton.messageName = "BuyPremium";
				}
				currentButton.param = 1+(int)type*100;
			} else if (trans.name == "pos2") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				if ( (int) type == 0 ) {
				currentButton.messageName = "BuyItem";
				} else {
				currentButton.messageName = "BuyPremium";
				}
				currentButton.param = 2+(int)type*100;
			} else if (trans.name == "pos3") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				if ( (int) type == 0 ) {
				currentButton.messageName = "BuyItem";
				} else {
				currentButton.messageName = "BuyPremium";
				}
				currentButton.param = 3+(int)type*100;
			} else if (trans.name == "pos4") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				if ( (int) type == 0 ) {
				currentButton.messageName = "BuyItem";
				} else {
				currentButton.messageName = "BuyPremium";
				}
				currentButton.param = 4+(int)type*100;
			} else if (trans.name == "pos5") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				if ( (int) type == 0 ) {
				currentButton.messageName = "BuyItem";
				} else {
				currentButton.messageName = "BuyPremium";
				}
				currentButton.param = 5+(int)type*100;
			} else if (trans.name == "close") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				currentButton.messageName = "CloseRealShop";
			}
			
			else if (trans.name == "buyCoins") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				currentButton.messageName = "OpenCoins";
			}
			else if (trans.name == "buyPremium") {
				tk2dButtonOneSprite currentButton = trans.GetComponent<tk2dButtonOneSprite>();
				currentButton.targetObject = gameObject;
				currentButton.messageName = "OpenPremium";
			}
			
		}
		
		return;
					
	}
	
	/// <summary>
	/// Resets isVirtual and destroys the window; gui_manager is told only that the realShop window
	/// closed.
	/// </summary>
	public void CloseRealShop () {
		
		isVirtual = false;
		GameObject.Destroy(realShopRender);
		gui_manager tmpC = transform.parent.GetComponent<gui_manager>();
		tmpC.WindowClosed( gui_manager.windowTypes.realShop );
		return;
		
	}
	
	public void OpenCoins () {
		
		// Closing first destroys the current window and reports it closed before the coins shop
		// replaces realShopRender.
		CloseRealShop();
		
		OpenRealShop(shopType.coinsDefault);
		
		return;
	}
	
	public void OpenPremium () {
		
		CloseRealShop();
		
		OpenRealShop(shopType.premiumDefault);
		
		return;
	}
	
	public void BuyPremium ( int itemID ) {
		
		// Maps premiumDefault slot params 100 to 105 to store product IDs for IAP.Purchaser. Any
		// other param buys nothing, and the shop closes either way.
		if (itemID == 100) {
			IAPcontrol.GetComponent<IAP.Purchaser>().BuyProductID("premium_20");
		} else if (itemID == 101) {
            IAPcontrol.GetComponent<IAP.Purchaser>().BuyProductID("premium_130");
		} else if (itemID == 102) {
            IAPcontrol.GetComponent<IAP.Purchaser>().BuyProductID("premium_280");
		} else if (itemID == 103) {
            IAPcontrol.GetComponent<IAP.Purchaser>().BuyProductID("premium_600");
		} else if (itemID == 104) {
             IAPcontrol.GetComponent<IAP.Purchaser>().BuyProductID("premium_1400");
		} else if (itemID == 105) {
             IAPcontrol.GetComponent<IAP.Purchaser>().BuyProductID("premium_4000");
		}
		
		CloseRealShop();

		return;
	}
	
	public void BuyItem ( int itemID ) {
		//BUY VIRTUAL COINS
		RealShopControl shopcon_tmp = realShopObj.GetComponentInChildren<RealShopControl>();
		GameObject boughtIn = realShopRender;
		
		// isVirtual chooses a virtual or a real purchase in RealShopControl; only the coins shop
		// wires BuyItem, so itemID is its slot number 0 to 5.
		if (isVirtual) {
			shopcon_tmp.BuyVirtualItem (itemID);
		} else {
			shopcon_tmp.BuyRealItem(itemID);
		}
		
		
		// Premium short opens the premium shop in place of this one; that one stays open.
		if (realShopRender == boughtIn) CloseRealShop();
		
		return;
	}
	
	
	
	
}
