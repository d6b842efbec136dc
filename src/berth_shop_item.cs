/*
 * Describes one berth offered in the shop. The constructor fills in name, icon, price currency and
 * price from the berth type, and the getters pass them to shop code. The private fields are set
 * only in the constructor.
 */
using UnityEngine;

public class berth_shop_item : MonoBehaviour
{
    private local_berthclass.berthTypes type;
    public string icon;
    private string name;
    private user_resources.resTypes saleType;
    private int saleValue;

    /// <summary>
    /// Wooden sets no saleValue, so GetPrice returns the default 0 with the free currency. A type
    /// that the switch does not cover leaves every field at its default.
    /// </summary>
    public berth_shop_item(local_berthclass.berthTypes type)
    {
        switch (type)
        {
            case local_berthclass.berthTypes.wooden:
                this.type = local_berthclass.berthTypes.wooden;
                name = "Wooden Test";
                saleType = user_resources.resTypes.free;
                icon = "wooden";
                break;
            case local_berthclass.berthTypes.stone:
                this.type = local_berthclass.berthTypes.stone;
                name = "Stone Test";
                saleType = user_resources.resTypes.premium;
                saleValue = 100;
                icon = "stone";
                break;
            case local_berthclass.berthTypes.blueStone:
                this.type = local_berthclass.berthTypes.blueStone;
                name = "Blue Stone";
                saleType = user_resources.resTypes.premium;
                saleValue = 150;
                icon = "blue_stone";
                break;
        }
    }

    public string GetName()
    {
        return name;
    }

    public string GetIcon()
    {
        return icon;
    }

    public int GetPrice()
    {
        return saleValue;
    }

    public user_resources.resTypes GetPriceType()
    {
        return saleType;
    }

    /// <summary>
    /// Returns the enum's underlying integer instead of the enum value itself.
    /// </summary>
    public int GetIntType()
    {
        return (int)type;
    }

    public local_berthclass.berthTypes GetBerthType()
    {
        return type;
    }
}
