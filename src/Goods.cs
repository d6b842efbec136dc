/// <summary>
/// One good of the building shop. The name key (e.g. "goods_farm") also names its back icon.
/// </summary>
public class Goods {
    public enum itemTypes { farm, home }

    private int id;
    private itemTypes type;
    private int openLevel;
    private string nameKey;
    private Resource price;
    private bool isPurchased;

    public Goods(int id, itemTypes type, int openLevel, string nameKey, string icon, Resource price) {
        this.id = id;
        this.type = type;
        this.openLevel = openLevel;
        this.nameKey = nameKey;
        this.price = price;
    }

    public int GetGoodsID() {
        return id;
    }

    public itemTypes GetItemType() {
        return type;
    }

    public string GetName() {
        return nameKey;
    }

    public int GetPriceValue() {
        return price.GetValue();
    }

    public Resource GetPrice() {
        return price;
    }

    /// <summary>
    /// The open level the good needs.
    /// </summary>
    public int GetRequirements() {
        return openLevel;
    }

    public bool IsPurchased() {
        return isPurchased;
    }

    public void SetPurchased() {
        isPurchased = true;
    }
}
