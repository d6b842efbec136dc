using UnityEngine;

/// <summary>
/// Building shop: buys the next good of a shop row (the one the shop window shows) for its price.
/// </summary>
public class ShopControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	/// <summary>
	/// goodsID is the row's ID (ShopScrollControl's button param). The good needs popularity of at
	/// least its open level; a bought good is recorded in UserGoods.usersGoodsIDs.
	/// </summary>
	public void BuyItem(int goodsID){
		UserGoods userGoods = dataObj.GetComponentInChildren<UserGoods>();
		GoodsItem item = userGoods.GetGoodsItemByID(goodsID);

		for(int i = 0; i < item.GetGoodsCount(); i++){
			Goods goods = item.GetGoodByPos(i);
			if(userGoods.CheckForPurchase(goods.GetGoodsID())){
				continue;
			}

			Users_resources resources = dataObj.GetComponentInChildren<Users_resources>();
			if(resources.GetResourceValue(Resource.resourcesTypes.popularity) < goods.GetRequirements()){
				Debug.Log("Not enough popularity for " + goods.GetName());
				return;
			}

			Resource price = goods.GetPrice();
			ResourcesControl resCont = transform.parent.GetComponentInChildren<ResourcesControl>();
			if(resCont.TryAddResources(price.GetResourceType(), -price.GetValue())){
				userGoods.usersGoodsIDs.Add(goods.GetGoodsID());
			}
			return;
		}

		Debug.Log("Everything is bought in " + goodsID);
	}
}
