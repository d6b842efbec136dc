using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Building shop: buys the next good of a shop row (the one the shop window shows) for its price; the bought building
/// appears on free cells.
/// </summary>
public class ShopControl : MonoBehaviour {

	[SerializeField]
	private GameObject dataObj;

	/// <summary>
	/// goodsID is the row's ID (ShopScrollControl's button param). The good needs popularity of at
	/// least its open level and free cells that fit its building; a bought good is recorded in UserGoods.usersGoodsIDs.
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

			Building.moduleTypes type = goods.GetItemType() == Goods.itemTypes.farm ? Building.moduleTypes.farm : Building.moduleTypes.home;
			int cellID = FindFreeCells(new Building(0, 0, type, 0).GetSize());
			if(cellID < 0){
				Debug.Log("No free cells for " + goods.GetName());
				return;
			}

			Resource price = goods.GetPrice();
			ResourcesControl resCont = transform.parent.GetComponentInChildren<ResourcesControl>();
			if(resCont.TryAddResources(price.GetResourceType(), -price.GetValue())){
				userGoods.usersGoodsIDs.Add(goods.GetGoodsID());
				PlaceBuilding(type, cellID);
			}
			return;
		}

		Debug.Log("Everything is bought in " + goodsID);
	}

	/// <summary>
	/// The first cell of the first run of free cells as long as size, or -1.
	/// </summary>
	private int FindFreeCells(int size){
		List<Cell> cells = dataObj.GetComponentInChildren<UserCells>().GetUserCells();
		int run = 0;
		for(int i = 0; i < cells.Count; i++){
			run = cells[i].IsCellFree() ? run + 1 : 0;
			if(run == size){
				return i - size + 1;
			}
		}
		return -1;
	}

	/// <summary>
	/// A bought building is a new module on the cells from cellID, which become busy; it appears with its popup as the
	/// buildings of the start do. Its module id is the next one past every module and building (ids are shared by every
	/// kind; the recruiting centre has a building but no module).
	/// </summary>
	private void PlaceBuilding(Building.moduleTypes type, int cellID){
		UserModules modules = dataObj.GetComponentInChildren<UserModules>();
		UserBuildings buildings = dataObj.GetComponentInChildren<UserBuildings>();
		int moduleID = 0;
		foreach(Building m in buildings.allBuildingsOnMap) moduleID = Mathf.Max(moduleID, m.GetModuleID() + 1);
		foreach(CoinsCollector m in modules.allCoinsCollectors) moduleID = Mathf.Max(moduleID, m.GetModuleID() + 1);
		foreach(Farm m in modules.allFarms) moduleID = Mathf.Max(moduleID, m.GetModuleID() + 1);
		foreach(Home m in modules.allHomes) moduleID = Mathf.Max(moduleID, m.GetModuleID() + 1);
		foreach(TrainCenter m in modules.allCenters) moduleID = Mathf.Max(moduleID, m.GetModuleID() + 1);
		foreach(RelaxZone m in modules.allRelaxZones) moduleID = Mathf.Max(moduleID, m.GetModuleID() + 1);
		modules.AddModule(moduleID, type);

		buildings.AddBuilding(moduleID, type, cellID);
		Building building = buildings.allBuildingsOnMap[buildings.allBuildingsOnMap.Count - 1];
		List<Cell> cells = dataObj.GetComponentInChildren<UserCells>().GetUserCells();
		for(int i = 0; i < building.GetSize(); i++){
			cells[cellID + i].SetBusy();
		}

		transform.parent.GetComponentInChildren<BuildingsControl>().CreateBuilding(building);
		transform.parent.GetComponentInChildren<PopupsControl>().InitPopup(building);
	}
}
