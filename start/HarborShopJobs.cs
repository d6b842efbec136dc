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

        // H-16: the trash on the quay by berth 1; a tap sends a helper from the people spawner.
        var spawner = GameObject.Find("People_Spawner");
        Set(spawner.GetComponent<ppl_spawner>(), "helper", Helper());
        var trash = Obj("trash", null, new Vector3(3f, -2.6f, 0f));
        Add<tk2dSprite>(trash);
        Add<BoxCollider>(trash);
        Add<tk2dButtonParam>(trash, "targetObject", trash, "messageName", "SpawnHelper");
        Add<trash_control>(trash, "targetObj", spawner);

        // H-17: the gems offer window and the HUD button that opens it.
        var action = Prefab("action_jems");
        Add<tk2dSprite>(action);
        Button("close", action, guiControl, "CloseAction");
        Set(gmh, "action_jems", action);
        Button("btn_action", guiObject, guiControl, "OpenAction");

        // H-8: the older rig's bus. The spawner stands so that the bus's return point (local x 2.16) is its start (x -9);
        // the people walker gets the parts for the bus ride, the arrival in the hall and the boarding of a ship.
        spawner.transform.position = new Vector3(-9f - 2.16f, 0f, 0f);
        var ps = spawner.GetComponent<ppl_spawner>();
        var people = GameObject.Find("peopleControl");
        Set(people.GetComponent<ppl_control>(), "buffer_zone", Obj("buffer_zone", people));
        Set(ps, "hallStack", Obj("hall", people));
        var walker = ps.human;
        Add<ppl_ai_bus>(walker).enabled = false;
        Add<ppl_ai_arrival>(walker, "coffeeGui", Wish("wish_coffee", true), "smileGui", Wish("wish_smile", false)).enabled = false;
        if (walker.GetComponent<charTransparent>() == null)
        {
            var fade = Add<charTransparent>(walker);
            foreach (var part in new[] { "head", "body", "hair", "legs", "leg01", "leg02" })
                Set(fade, part, RootChild(walker, part).GetComponent<tk2dSprite>());
            fade.enabled = false;
        }
        var busDialog = Prefab("bus_dialog");
        Add<tk2dSprite>(busDialog);
        Text("berth", busDialog);
        FitBus(ps.bus, busDialog);
        ps.busMini = FitBus(OldBus("bus_mini"), busDialog);
        ps.busSchool = FitBus(OldBus("bus_school"), busDialog);
        ps.busLondon = FitBus(OldBus("bus_london"), busDialog);
        ps.busRasta = FitBus(OldBus("bus_rasta"), busDialog);
        ps.busCity = FitBus(OldBus("bus_city"), busDialog);
        var busGui = Prefab("gui_bus");
        foreach (var (name, message) in new[] { ("bus_gas", "BusForward"), ("bus_stop", "BusBack") })
            Add<gui_button_delegate>(Button(name, busGui, guiControl, message));
        var scroll = content.GetComponent<camera_move_scroll>();
        scroll.guiBus = busGui;
        scroll.guiBusChange = Button("btn_busses", guiObject, guiControl, "ShowBusses");
        gmh.busses = BussesWindow(guiControl);
        // The visitors come in from the people trip (300): the cargo map's "new_ppl" orders it.
        var cargoMap = (GameObject)typeof(gui_message_hendler).GetField("cargoMap",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gmh);
        if (cargoMap != null) Button("new_ppl", cargoMap, guiControl, "SelectNewPpl");
        var orderPpl = Prefab("gui_order_ppl");
        Add<tk2dSprite>(orderPpl);
        Add<BoxCollider>(orderPpl);
        Add<tk2dButtonParam>(orderPpl, "messageName", "StartNewCargoTrip", "param", 300);
        Set(gmh, "orderPpl", orderPpl);
        cS.list_allBusses = new System.Collections.Generic.List<vehicleClass> {
            CatalogueBus(1, "City bus", 1, 4, 300, -1, true),
            CatalogueBus(2, "Minibus", 1, 6, 300, -1, false),
            CatalogueBus(3, "School bus", 3, 10, -1, 20, false),
            CatalogueBus(4, "London bus", 5, 10, -1, 40, false) };
    }

    // A tk2d button of the project: clicked, it sends message (with its param) to target.
    static GameObject Button(string name, GameObject parent, GameObject target, string message, bool active = true)
    {
        var go = ParamButton(name, parent, message, target);
        go.SetActive(active);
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

    // Prefab: the helper who cleans the trash: the body parts character_generator dresses, the cleaning figure and the reward.
    static GameObject Helper()
    {
        var go = Prefab("helper");
        var parts = new object[16];
        string[] names = { "head", "hair", "body", "legs", "leg01", "leg02" };
        for (int i = 0; i < names.Length; i++) { parts[2 * i] = names[i]; parts[2 * i + 1] = Sprite(names[i], go); }
        var animated = Sprite("animated", go);
        animated.SetActive(false);
        var reward = Sprite("reward", go);
        reward.SetActive(false);
        parts[12] = "animated"; parts[13] = animated; parts[14] = "reward"; parts[15] = reward;
        Add<character_generator>(go);
        Add<ppl_helper_ai>(go, parts);
        return go;
    }

    // Prefab: a visitor's wish over his head: a coffee (with the coffees in stock, tapped it serves one) or a smile.
    static GameObject Wish(string name, bool coffee)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        if (coffee)
        {
            Add<BoxCollider>(go);
            Add<tk2dButtonParam>(go, "messageName", "SwitchStateToReady");
            Text("count", go);
        }
        return go;
    }

    // Prefab: another bus of the older rig, with the parts busControl and ppl_spawner look up by name.
    static GameObject OldBus(string name)
    {
        var go = Prefab(name);
        Add<busControl>(go);
        foreach (var part in new[] { "bus", "driver", "wheel", "wheel2", "win", "back" }) Sprite(part, go);
        return go;
    }

    // The bus's arrival look (back, driver and window from behind), its reward of coins rising over it, and its dialog.
    static GameObject FitBus(GameObject bus, GameObject dialog)
    {
        var parts = new object[10];
        string[] names = { "testBack", "testDriver", "testWin" };
        for (int i = 0; i < names.Length; i++)
        {
            var part = Sprite(names[i].Substring(4).ToLowerInvariant() + "_arrived", bus);
            part.SetActive(false);
            parts[2 * i] = names[i];
            parts[2 * i + 1] = part;
        }
        var reward = Sprite("bus_reward", bus);
        var value = Text("value", reward);
        Add<busRewardControl>(reward, "rewardValue", value);
        reward.SetActive(false);
        parts[6] = "busReward"; parts[7] = reward; parts[8] = "busDialog"; parts[9] = dialog;
        var control = bus.GetComponent<busControl>();
        for (int i = 0; i < parts.Length; i += 2) Set(control, (string)parts[i], parts[i + 1]);
        return bus;
    }

    // Prefab: the bus choice: a row per bus of the catalogue (name, people, speed, picture, level it needs, and "place",
    // which switches to it, buys it or unlocks it), and "close".
    static GameObject BussesWindow(GameObject guiControl)
    {
        var go = Prefab("gui_busses");
        Add<tk2dSprite>(go);
        Button("close", go, guiControl, "CloseBusses");
        var area = ScrollArea(go);
        var row = Obj("bus_row", go);
        Text("name", row);
        var ppl = Text("ppl", row);
        var speed = Text("speed", row);
        Sprite("img", row);
        Sprite("level", row);
        Text("level_count", row);
        var place = Button("place", row, null, "");
        Text("button", place);
        Text("button2", place);
        Add<gui_busses_showUnlockedInfo>(row, "pplCount", ppl, "speedCount", speed);
        Add<gui_busses_scroll_control>(go, "prefabItem", Add<tk2dUILayout>(row), "manualScrollableArea", area);
        return go;
    }

    // A bus of the older rig's catalogue (id from 1): the level it needs, its seats, its price in coins or bux (-1: not
    // in that currency), and whether it is unlocked.
    static vehicleClass CatalogueBus(int id, string name, int level, int seats, int coins, int bux, bool unlocked)
    {
        return new vehicleClass(vehicleClass.transportTypes.busCity, seats)
        {
            id = id, name = name, level = level, speed = 1, buy_coins = coins, buy_premium = bux, unlocked = unlocked,
            spriteName = "bus" + id
        };
    }
}
