/*
 * Sells in-game packs. BuyVirtualItem trades premium currency for gold. BuyRealItem grants premium
 * and adds the price to a running paymentCount in PlayerPrefs. Both finish in ProceedPay, which
 * credits the award through ResourcesControl.
 */
using UnityEngine;

public class RealShopControl : MonoBehaviour {

	public void BuyVirtualItem (int itemID) {

		// Item IDs 0 to 5 each map to a premium cost and a gold amount; for example, ID 2 costs 20
		// premium for 7500 gold.
		int cost = 0;
		Resource tmpR = null;
		switch(itemID){
		case 0:
		cost = 3;
		tmpR = new Resource(Resource.resourcesTypes.gold,900);
		
			break;
		case 1:
			cost = 9;
		tmpR = new Resource(Resource.resourcesTypes.gold,3000);
		
			break;
		case 2:
			cost = 20;
		tmpR = new Resource(Resource.resourcesTypes.gold,7500);
		
			break;
		case 3:
			cost = 65;
		tmpR = new Resource(Resource.resourcesTypes.gold,25000);
		
			break;
		case 4:
			cost = 150;
		tmpR = new Resource(Resource.resourcesTypes.gold,60000);
		
			break;
		case 5:
			cost = 225;
		tmpR = new Resource(Resource.resourcesTypes.gold,100000);
		
			break;
		}
		
		ProceedPay(tmpR,cost);
	}

	/*	Tries to buy premium and records payment count	 */
	public void BuyRealItem (int itemID) {

		int cost = 0;
		Debug.Log("Bying real");
		Resource tmpR = null;
		// A 100 premium award with cost 0 is the default, so IDs outside 100 to 105 still pay it
		// out after the error log.
		tmpR = new Resource(Resource.resourcesTypes.premium,100);
		switch(itemID){
		case 100:
			tmpR = new Resource(Resource.resourcesTypes.premium,45);
			cost = 10;
			break;
		case 101:
			tmpR = new Resource(Resource.resourcesTypes.premium,130);
			cost = 20;
			break;
		case 102:
			tmpR = new Resource(Resource.resourcesTypes.premium,280);
			cost = 30;
			break;
		case 103:
			tmpR = new Resource(Resource.resourcesTypes.premium,600);
			cost = 40;
			break;
		case 104:
			tmpR = new Resource(Resource.resourcesTypes.premium,1400);
			cost = 50;
			break;
		case 105:
			tmpR = new Resource(Resource.resourcesTypes.premium,4000);
			cost = 100;
			break;
		default:
			Debug.LogError("No code for "+itemID);
			break;
		}

		// paymentCount accumulates across purchases: a stored 30 plus a purchase of ID 101 (cost
		// 20) saves 50.
		if(PlayerPrefs.HasKey("paymentCount")){
			cost += PlayerPrefs.GetInt("paymentCount");
		}

		PlayerPrefs.SetInt("paymentCount",cost);

		// Premium awards go through the branch of ProceedPay that ignores its cost argument, so
		// premium is added without any deduction.
		ProceedPay(tmpR,itemID);
	}

	/*	Check if player has enough cost and give him an award	 */
	public void ProceedPay(Resource award, int cost){
		ResourcesControl resCont = transform.parent.GetComponentInChildren<ResourcesControl>();
		if(award.GetResourceType() == Resource.resourcesTypes.premium){
			resCont.TryAddResources(award.GetResourceType(),award.GetValue());
		} else {

			// A non-premium award is granted only if the premium deduction succeeds; otherwise
			// only a log line is written.
			if(resCont.TryAddResources(Resource.resourcesTypes.premium,-cost)){
				resCont.TryAddResources(award.GetResourceType(),award.GetValue());
			} else {
				Debug.Log("No premium");
			}
		}
		
		
	}
}
