// Harbor scene 0, the parts of the jobs H-7..H-11 and H-15..H-17: the windows, buttons and prefabs their code reaches,
// added to the objects BuildHarbor made (found by name, as the code finds them).
using UnityEngine;
using static SceneKit;

public static partial class HarborScenes
{
    static void BuildShopJobs()
    {
        var gui = GameObject.Find("Harbor/GUIControl");
        var transport = GameObject.Find("Harbor/transport");
        var content = GameObject.Find("Content");

        // H-7: the HUD button that opens the transport orders, and the one that takes the parked vehicle into driving mode.
        Set(gui.GetComponent<gui_startfield_popups>(), "showTransportDialog", Button("btn_transport", gui, gui, "ShowTransport"));
        Set(gui.GetComponent<gui_startfield_popups>(), "activeModeDialog", Button("btn_ride", gui, gui, "StartActiveMode", false));
        Set(gui.GetComponent<Gui_transport_control>(), "transportOrdersView", TransportOrdersView());
        Set(gui.GetComponent<gui_realshop>(), "goldShop", GoldShop());
        var vehicleGui = gui.GetComponent<gui_vehicle_control>();
        Set(vehicleGui, "ContentObj", content);
        Set(vehicleGui, "transportObj", transport);
        Set(vehicleGui, "gasStop", VehicleButtons());
        var tc = transport.GetComponent<transport_control>();
        var berthLabel = BerthLabel();
        foreach (var field in new[] { "taxiYellow", "taxiWhiteCab", "doubleBus", "wagon", "carRed", "busCity", "busMini",
                     "minibusGreen", "microbusRed", "busSchool", "busRasta", "busLondon", "backCar", "busModern" })
            Set(tc, field, Vehicle(field, berthLabel));

        // H-9, H-10: the HUD buttons of the workshop and the storage, and their windows.
        Button("btn_crafting", gui, gui, "OpenCrafting");
        Set(gui.GetComponent<gui_crafting_control>(), "craftingWindow", CraftingWindow());
        Button("btn_storage", gui, gui, "OpenStorage");
        Set(gui.GetComponent<gui_storage_control>(), "storageObj", StorageWindow());

        // H-11: the older rig's ship catalogue, its shop panel (opened from the harbor list), the ship-shop scene's button
        // and the delivery ship.
        var cS = GameObject.Find("_Control").GetComponent<controlScript>();
        cS.list_allships = new System.Collections.Generic.List<global_shipsClass>();
        foreach (short type in new short[] { 0, 1, 2, 3, 5 }) cS.list_allships.Add(new global_shipsClass(type));
        var guiControl = GameObject.Find("_GUIControl");
        var gmh = guiControl.GetComponent<gui_message_hendler>();
        var guiObject = GameObject.Find("_GUIObject");
        gmh.shop = ShipShop(guiControl);
        if (gmh.harbor != null) Button("shop", gmh.harbor, guiControl, "OpenShopFromHarbor");
        Button("btn_ship_shop", guiObject, guiControl, "OpenShop");
        gmh.deliveringShip = Prefab("ship_delivering");
        foreach (var part in new[] { "body", "back", "window" }) Sprite(part, gmh.deliveringShip);
        Button("btn_deliver", guiObject, guiControl, "DeliverShip");
    }

    // A tk2d button of the project: clicked, it sends message (with its param) to target.
    static GameObject Button(string name, GameObject parent, GameObject target, string message, bool active = true)
    {
        var go = Obj(name, parent, active);
        Add<tk2dSprite>(go);
        Add<BoxCollider>(go);
        Add<tk2dButtonParam>(go, "targetObject", target, "messageName", message);
        return go;
    }

    // Prefab: the transport orders window. Its scroll control copies the "order" row for each slot; the window's close,
    // refresh and addPlaces buttons are wired by Gui_transport_control, the row buttons send their slot id.
    static GameObject TransportOrdersView()
    {
        var go = Prefab("gui_transport_orders");
        Button("close", go, null, "");
        Button("refresh", go, null, "");
        Button("addPlaces", go, null, "");
        var refresh = Obj("refresh_timer", go);
        foreach (var part in new[] { "h", "m", "s" }) Text(part, refresh);
        var maxPlaces = Text("max_places", go);
        var scroll = Obj("scroll", go);
        var list = Obj("list", scroll);
        var area = Add<tk2dUIScrollableArea>(scroll);
        area.contentContainer = list;

        var row = Obj("order", go, false);
        Text("name", row);
        Sprite("img", row);
        Text("count", row);
        var time = Obj("time", row);
        foreach (var part in new[] { "h", "m", "s" }) Text(part, time);
        var selector = Obj("ButtonsSelector", row);
        var free = Button("free", selector, null, "StartTransportTimer", false);
        var gold = Button("gold", selector, null, "StartTransportTimer", false);
        Text("cost", gold);
        var premium = Button("premium", selector, null, "StartTransportTimer", false);
        Text("cost", premium);
        var speedup = Button("speedup", selector, null, "", false);
        var ready = Button("ready", selector, null, "SpawnVehicle", false);
        Add<buttons_selector>(selector, "freeButton", free, "goldButton", gold, "premiumButton", premium,
            "speedupButton", speedup, "readyButton", ready);
        var layout = Add<tk2dUILayout>(row);

        Add<gui_transportOrders_scroll_control>(go, "prefabItem", layout, "manualScrollableArea", area,
            "refreshTimer", refresh.transform, "maxPlaces", maxPlaces.transform);
        return go;
    }

    // Prefab: the coins shop that opens when coins are short; its close button closes it.
    static GameObject GoldShop()
    {
        var go = Prefab("gui_gold_shop");
        Add<tk2dSprite>(go);
        Button("close", go, null, "CloseShop");
        return go;
    }

    // Prefab: the driving controls: gas, stop, unload at a berth, and back to parking.
    static GameObject VehicleButtons()
    {
        var go = Prefab("gui_vehicle_buttons");
        Button("gas", go, null, "");
        Button("stop", go, null, "");
        Button("gui_vehicle_unload", go, null, "");
        Button("gui_vehicle_cancel", go, null, "");
        return go;
    }

    // Prefab: the label over the driven vehicle: the berth under it, and the people on board.
    static GameObject BerthLabel()
    {
        var go = Prefab("vehicle_berth");
        Add<tk2dTextMesh>(go);
        Text("ppl_count", go);
        return go;
    }

    // Prefab: a vehicle, its front view (and the back view it turns to when it leaves), wheels and the reward it shows.
    static GameObject Vehicle(string name, GameObject berthLabel)
    {
        var go = Prefab(name);
        var front = Obj("front", go);
        foreach (var part in new[] { "body", "driver", "win", "shadow" }) Sprite(part, front);
        var wheel = Sprite("wheel", front);
        var wheel2 = Sprite("wheel2", front);
        var back = Obj("back", go, false);
        foreach (var part in new[] { "bodyBack", "driverBack", "winBack", "body2back" }) Sprite(part, back);
        var wheelBack = Sprite("wheel", back);
        var wheel2Back = Sprite("wheel2", back);
        var reward = Sprite("reward", go);
        reward.SetActive(false);
        Add<vehicleViewControl>(go, "guiTargetBerth", berthLabel, "FrontView", front.transform, "BackView", back.transform,
            "wheel1", wheel.transform, "wheel2", wheel2.transform, "wheel1rev", wheelBack.transform,
            "wheel2rev", wheel2Back.transform, "reward", reward.transform);
        return go;
    }

    // A scroll list: the area and the container the rows go in.
    static tk2dUIScrollableArea ScrollArea(GameObject parent)
    {
        var scroll = Obj("scroll", parent);
        var area = Add<tk2dUIScrollableArea>(scroll);
        area.contentContainer = Obj("list", scroll);
        return area;
    }

    // Prefab: the workshop window; the scroll control copies the "recipe" row for each recipe: its output, up to four
    // inputs with their counts, and the start button.
    static GameObject CraftingWindow()
    {
        var go = Prefab("gui_crafting");
        Add<tk2dSprite>(go);
        Button("close", go, null, "");
        var area = ScrollArea(go);
        var row = Obj("recipe", go, false);
        Text("name", row);
        Sprite("item0", row);
        for (int i = 1; i <= 4; i++) Text("count", Sprite("item" + i, row));
        Button("start", row, null, "");
        Add<gui_crafting_scroll_control>(go, "prefabItem", Add<tk2dUILayout>(row), "manualScrollableArea", area);
        return go;
    }

    // Prefab: the storage window: goods held and capacity, and rows of three cells (icon, name, count) for the goods.
    static GameObject StorageWindow()
    {
        var go = Prefab("gui_storage");
        Add<tk2dSprite>(go);
        Button("close", go, null, "");
        Button("upgradeButton", go, null, "");
        Text("count", go);
        Text("totalspace", go);
        var area = ScrollArea(go);
        var row = Obj("goods", go, false);
        foreach (var cell in new[] { "moudle01", "moudle02", "moudle03" })
        {
            var module = Obj(cell, row);
            Sprite("item", module);
            Text("title", module);
            Text("count", module);
        }
        Add<gui_storage_scroll_control>(go, "prefabItem", Add<tk2dUILayout>(row), "manualScrollableArea", area);
        return go;
    }

    // Prefab: the older rig's ship shop: a panel per ship on sale (name, people, cargo, picture, price and its currency,
    // and "buy", whose param and target shop_generate sets) and "close".
    static GameObject ShipShop(GameObject guiControl)
    {
        var go = Prefab("gui_shop");
        Add<tk2dSprite>(go);
        Button("close", go, guiControl, "CloseShop");
        var panel = Prefab("shop_panel");
        Sprite("gui_harbor_plashka", panel);
        foreach (var label in new[] { "name", "ppl", "cargo", "cost" }) Text(label, panel);
        Sprite("img", panel);
        Sprite("cost_img", panel);
        Button("buy", panel, null, "BuyShip");
        Add<shop_generate>(go, "panelCasual", panel);
        return go;
    }
}
