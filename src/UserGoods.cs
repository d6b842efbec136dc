/*
 * Keeps a catalogue of goods, the IDs the user has bought and a list of goods items that each hold
 * several good IDs. GetActiveGoods marks the bought positions in each item. The lookups scan their
 * lists in order, and they log an error and return null when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;
 
public class UserGoods : MonoBehaviour {
 
     public List<Goods> allGoods = new List<Goods>();
     public List<int> usersGoodsIDs = new List<int>();
 
     public List<GoodsItem> allGoodsItems = new List<GoodsItem>();
 
     public void AddGoods(int id, Goods.itemTypes type, int minRep, string nameKey, string icon, Resource price)
     {
         var newGoods = new Goods(id, type, minRep, nameKey, icon, price);
         allGoods.Add(newGoods);
     }
 
     /// <summary>
     /// Linear scan of the owned IDs, so a repeated ID is harmless.
     /// </summary>
     public bool CheckForPurchase(int id)
     {
         foreach(int p in usersGoodsIDs)
             if (p == id)
                 return true;
         return false;
     }
 
     /// <summary>
     /// Updates the items in place and returns the same list. It only sets purchased positions and
     /// never clears one.
     /// </summary>
     public List<GoodsItem> GetActiveGoods()
     {
         foreach(GoodsItem g in allGoodsItems)
         {
             for(int i = 0; i < g.goodIds.Count; i++)
             {
                 if (CheckForPurchase(g.goodIds[i]))
                     g.SetPurchasedPos(i);
             }
         }
         return allGoodsItems;
     }
 
     /// <summary>
     /// If two goods share an ID, the first one added wins.
     /// </summary>
     public Goods GetGoodByID(int id)
     {
         foreach(Goods g in allGoods)
         {
             if (g.GetGoodsID() == id)
                 return g;
         }
         Debug.LogError("No Goods with id " + id);
         return null;
     }
     public GoodsItem GetGoodsItemByID(int goodsID)
     {
         foreach(GoodsItem g in allGoodsItems)
         {
             if (g.GetGoodItemID() == goodsID)
                 return g;
         }
         Debug.LogError("No Goods with id " + goodsID);
         return null;
     }
 }
