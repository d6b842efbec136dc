// Harbor scene 2, the ship shop (Application.LoadLevel(2)): shop_scene_control on _Control reads the catalogue from
// Assets/Configs/shipsConfig.xml (relative to the working folder), the strip below lists the ships, the preview above shows
// the chosen one with its price, and the buy, confirm, coin-pack and home buttons go to _Control.
using UnityEngine;
using static SceneKit;

public static partial class HarborScenes
{
    static void BuildShop()
    {
        // _Control first: its Start reads the catalogue before the strip is built from it.
        var control = Obj("_Control");
        var buy = Button("buy", control, control, "BuyShip");
        Text("count", buy);
        Sprite("money_icon", buy);
        var info = Obj("info", control);
        Text("name", info);
        Text("ppl", info);
        var youHave = Text("you_have", control);
        var areYouSure = ShopQuestion("gui_areyousure");
        Add<shop_scene_control>(control, "blackScr", BlackScreen(), "shipObj", ShopShip(), "buyButton", buy, "infoView", info,
            "areYouSure", areYouSure, "noMoney", NoMoney("gui_no_money", areYouSure, true),
            "noBux", NoMoney("gui_no_bux", areYouSure, false), "youHaveRender", youHave);
        Button("btn_home", control, control, "GoHome");

        var saveLoad = Obj("load", Obj("save"));
        Add<system_saveload>(saveLoad, "shopScene", true);

        var res = Obj("resources");
        Text("coins", res);
        Text("bux", res);
        Add<gui_actual_shopres>(res);

        var strip = Obj("shop_strip");
        var scroll = Obj("scroll", strip);
        var area = Add<tk2dUIScrollableArea>(scroll);
        area.contentContainer = Obj("Content", scroll);
        Add<shop_scroll_area>(strip, "prefabItem", StripItem(control), "manualScrollableArea", area);

        var water = Obj("water");
        Add<MeshRenderer>(water);
        Add<TextureTillingShop>(water, "horizontal", 1f);
    }

    // Prefab: a ship on the strip (named after its ship id by the strip): its icon and price; clicked, it shows that ship.
    static tk2dUILayout StripItem(GameObject control)
    {
        var go = Prefab("shop_item");
        var layout = Add<tk2dUILayout>(go);
        Add<BoxCollider>(go);
        Add<tk2dButtonParam>(go, "targetObject", control, "messageName", "ChangeSprite");
        Sprite("background", go).GetComponent<tk2dSprite>().SetSprite("shop_plashka");
        Add<MeshRenderer>(Sprite("plashka", go));
        Add<MeshRenderer>(Sprite("money_ico", go));
        Add<MeshRenderer>(Text("price", go));
        Sprite("ico", go);
        return layout;
    }

    // Prefab: the black screen the preview fades through (clear at first).
    static GameObject BlackScreen()
    {
        var go = Prefab("black_screen");
        Add<tk2dSprite>(go).color = new Color(0f, 0f, 0f, 0f);
        return go;
    }

    // Prefab: the ship preview: body, back and window sprites.
    static GameObject ShopShip()
    {
        var go = Prefab("ship_preview");
        foreach (var part in new[] { "body", "back", "window" }) Sprite(part, go);
        return go;
    }

    // Prefab: the confirm window: its question and the yes and no buttons (their target and param set by the code).
    static GameObject ShopQuestion(string name)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Text("text", go);
        Button("yes_button", go, null, "YesButton");
        Button("no_button", go, null, "NoButton");
        return go;
    }

    // Prefab: not enough coins (with the three coin packs for bux) or not enough bux; close shuts it.
    static GameObject NoMoney(string name, GameObject areYouSure, bool coinPacks)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<gui_no_money_plashka>(go, "coins", coinPacks, "bux", !coinPacks, "areYouSure", areYouSure);
        Button("close", go, go, "Close");
        if (coinPacks)
            for (int pack = 1; pack <= 3; pack++)
                Button("plashka", go, go, "Pack").GetComponent<tk2dButtonParam>().param = pack;
        return go;
    }
}
