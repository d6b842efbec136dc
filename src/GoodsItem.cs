using System.Collections.Generic;

/// <summary>
/// One shop row: a sequence of goods, bought one after another. goodIds[i] is the id of the good at
/// position i.
/// </summary>
public class GoodsItem {
    private int id;
    private List<Goods> goods = new List<Goods>();
    public List<int> goodIds = new List<int>();

    public GoodsItem(int id) {
        this.id = id;
    }

    public int GetGoodItemID() {
        return id;
    }

    public void AddGood(Goods good) {
        goods.Add(good);
        goodIds.Add(good.GetGoodsID());
    }

    public Goods GetGoodByPos(int pos) {
        return goods[pos];
    }

    public int GetGoodsCount() {
        return goods.Count;
    }

    public void SetPurchasedPos(int pos) {
        goods[pos].SetPurchased();
    }
}
