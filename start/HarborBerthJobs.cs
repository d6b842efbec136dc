// Harbor scene 0, the parts the berth jobs reach (H-1..H-6, H-12..H-14): the newer rig's berth popups and windows, the
// berth prefabs, and the older rig's windows, as inspector values of the objects HarborScenes builds.
using UnityEngine;
using static SceneKit;

public static partial class HarborScenes
{
    static void BerthJobs(GameObject root)
    {
        GameObject gui = RootChild(root, "GUIControl"), berths = RootChild(root, "berths_control");

        // H-1: the berth popups, the build and select-berth windows, the berth prefabs and the opening balloons.
        var popups = gui.GetComponent<gui_popupControl>();
        Set(popups, "selectBerth", Popup("popup_selectBerth"));
        Set(popups, "acceptBerthBuilding", YesNoPopup("popup_acceptBerthBuilding"));
        var openBerth = Popup("popup_openBerth");
        openBerth.GetComponent<tk2dButtonParam>().messageName = "OpenBerth";
        Set(popups, "openBerth", openBerth);
        var berthsGui = gui.GetComponent<gui_berths_control>();
        Set(berthsGui, "buildBerthWindow", BuildBerthWindow());
        Set(berthsGui, "selectBerthWindow", SelectBerthWindow());
        var selector = berths.GetComponent<berth_selector>();
        foreach (var type in new[] { "stone", "blueStone", "japan", "service_preparingBuilding", "service_inBuilding" })
            Set(selector, type, Berth("berth_" + type.Replace("service_", "")));
        var congratulation = Prefab("congratulation");
        for (int i = 0; i < 2; i++) Add<baloon_fly>(Sprite("env_baloon", congratulation));
        Set(berths.GetComponent<berths_control>(), "congratulation", congratulation);

        // H-3: the harbor list a berth's add-ship popup opens, the ship prefabs of the ship views, the trip popup of a docked ship.
        Set(gui.GetComponent<gui_harbor_control>(), "harbor", ShipList("gui_harbor", typeof(gui_harbor_scroll_control), gui, "CloseHarbor"));
        GameObject ships = RootChild(root, "ships");
        var shipTypes = ships.GetComponent<ship_selector>();
        foreach (var (type, seats) in new[] { ("casual_05_river", 16), ("casual_08_galera", 10), ("casual_04_test", 0) })
            Set(shipTypes, type, Ship(type, seats));
        Set(popups, "startTrip", Popup("popup_start_trip"));

        // H-4: the trip map and its confirm window, the popups of a trip (loading, accept, speed-up with its price, returning,
        // collect with the rewards), and the trip-upgraded message.
        var map = gui.GetComponent<gui_map_control>();
        Set(map, "pplMap", TripMap("gui_ppl_map", 0, 1, 2, 3, 4));
        Set(map, "confirmTrip", ConfirmTripWindow());
        var speedUp = Popup("popup_speedup_trip");
        Text("ppl", speedUp);
        Set(popups, "speedUpTrip", speedUp);
        var loading = Prefab("popup_loading");
        Add<tk2dSprite>(loading);
        Text("berth_ppl_need", loading);
        Text("berth_ppl_now", loading);
        Sprite("icon", loading);
        Sprite("icon1", loading);
        Set(popups, "pplLoading", loading);
        Set(popups, "cargoLoading", Popup("popup_cargo_loading"));
        Set(popups, "acceptTrip", Popup("popup_accept_trip"));
        Set(popups, "returning", Popup("popup_returning"));
        var collect = Popup("popup_collect_reward");
        collect.GetComponent<tk2dButtonParam>().messageName = "CollectReward";
        Text("xp", collect);
        Text("gold", collect);
        Set(popups, "collectReward", collect);
        var upgraded = Prefab("gui_trip_upgraded");
        Add<tk2dSprite>(upgraded);
        ParamButton("close", upgraded, "CloseMessage");
        Sprite("trip_icon", upgraded);
        Set(gui.GetComponent<gui_info_messages>(), "tripUpgraded", upgraded);

        // H-5: the ship's storage window, where the cargo of a cargo trip is picked from storage or bought for premium.
        Set(gui.GetComponent<gui_storage_control>(), "storageFromShipObj", ShipStorageWindow());
    }

    static GameObject RootChild(GameObject parent, string name)
    {
        foreach (Transform child in parent.transform)
            if (child.name == name) return child.gameObject;
        return null;
    }

    // Prefab: a popup with "yes" and "no" buttons that gui_popupControl wires itself.
    static GameObject YesNoPopup(string name)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        foreach (var button in new[] { "yes", "no" }) Add<tk2dButtonParam>(Sprite(button, go));
        return go;
    }

    // Prefab: gui_berths_control's build window: the reputation and gold a plot needs, "build" and "close".
    static GameObject BuildBerthWindow()
    {
        var go = Prefab("window_buildBerth");
        Add<tk2dSprite>(go);
        var build = Sprite("build", go);
        Add<BoxCollider>(build);
        Add<tk2dButtonParam>(build);
        Add<tk2dButtonParam>(Sprite("close", go));
        Text("repCount", go);
        Text("goldCount", go);
        return go;
    }

    // Prefab: the berth shop list; one row per berth for sale with a priced "place" button, and the "free" button and
    // "you have N" badge that berth_plashka_control points at.
    static GameObject SelectBerthWindow()
    {
        var go = Prefab("window_selectBerth");
        var scroll = Obj("scroll", go);
        var area = Add<tk2dUIScrollableArea>(scroll);
        area.contentContainer = Obj("content", scroll);
        var item = Obj("berth_item", go);
        var row = Add<tk2dUILayout>(item);
        Text("name", item);
        Sprite("img", item);
        Text("cost", item);
        Sprite("money_icon", item);
        Add<tk2dButtonParam>(Sprite("place", item));
        var plashka = Add<berth_plashka_control>(item);
        plashka.free = Sprite("free", item);
        Add<tk2dButtonParam>(plashka.free);
        plashka.free.SetActive(false);
        plashka.nowHas = Sprite("nowHas", item);
        Text("count", plashka.nowHas);
        plashka.nowHas.SetActive(false);
        Add<gui_berth_scroll_control>(go, "prefabItem", row, "manualScrollableArea", area);
        return go;
    }
}

public static partial class HarborScenes
{
    // The older rig's berths as controlScript's inspector lists them: berth 0 empty, berth 1 with ship 1 (a cargo ship) docked.
    static System.Collections.Generic.List<global_berthClass> OldBerths()
    {
        var empty = new global_berthClass(8) { berthID = 0, shipUniqueID = -1 };
        var docked = new global_berthClass(1) { berthID = 1, shipUniqueID = 1, shipInStock = true };
        return new System.Collections.Generic.List<global_berthClass> { empty, docked };
    }

    // The older rig's own ships (harborID = list index): two in the harbor and the cargo ship at berth 1.
    static System.Collections.Generic.List<global_shipsClass> OldShips()
    {
        return new System.Collections.Generic.List<global_shipsClass> {
            new global_shipsClass(5) { harborID = 0 },
            new global_shipsClass(0) { harborID = 1, inBerth = true, currentBerth = 1 },
            new global_shipsClass(3) { harborID = 2 } };
    }

    static void OldRigJobs()
    {
        var cS = GameObject.Find("_Control").GetComponent<controlScript>();
        var guiControl = GameObject.Find("_GUIControl");
        var gmh = guiControl.GetComponent<gui_message_hendler>();
        var cam = GameObject.Find("tk2dCamera");

        // The camera's berth readout: debug_cameraPos is what keeps controlScript.activeBerth (the berth a sale clears).
        var camPos = Obj("camera_pos", cam);
        Add<TextMesh>(camPos);
        Add<debug_cameraPos>(camPos);

        // H-2: the in-world "new berth" sign, the berth dialog, the berth selector, the confirm window, the building site and
        // its speed-up, and the berth prefab a finished building becomes.
        var createBerth = Obj("create_berth", null, new Vector3(0.2f + 11.36f * 2, -3.56f, 0f));
        Add<tk2dSprite>(createBerth);
        Add<tk2dButton>(createBerth, "messageName", "CreateBerthDialog");
        Add<UIButtonMessage>(createBerth);
        Add<gui_select_new_berth>(createBerth);
        Text("cost", createBerth).GetComponent<tk2dTextMesh>().text = cS.berthCost.ToString();
        cS.createNewBerthRender = createBerth;
        var newBerth = OldWindow("gui_newberth", "build", "CreateNewBerth", "close", "CloseBerthDialog");
        foreach (var label in new[] { "repCount", "goldCount", "repOK" }) Text(label, newBerth);
        Set(gmh, "newberthDialog", newBerth);
        gmh.selectBerth = OldBerthSelector(guiControl);
        gmh.areYouSure = OldWindow("gui_areyousure", "yes_button", "YesButton", "no_button", "NoButton");
        Text("text", gmh.areYouSure);
        gmh.noMoney = OldWindow("gui_no_money", "close", "CloseJemsShops");
        gmh.buildingBerth = BuildingSite();
        Set(gmh, "speedUp", SpeedUpButton());
        gmh.cameraContainer = GameObject.Find("Content");

        var berth = OldBerthParts();
        cS.woodenBerth = OldBerth(Prefab("berth"), berth, 0);
        for (int i = 0; i < cS.list_berths.Count; i++)
            OldBerth(Obj("berth" + i, null, new Vector3(0.2f + 11.36f * i, -3.56f, 0f)), berth, i);

        // H-3: the harbor list of the older rig, and the bottom berth panel (sell, unload) the berth-menu button slides up.
        gmh.harbor = ShipList("gui_harbor_scroll_generate", typeof(gui_main_scroll_control), guiControl, "CloseHarbor");
        var guiObject = GameObject.Find("_GUIObject");
        var topPanel = Obj("top_panel", guiObject, new Vector3(0f, -3.84f, 0f));
        ParamButton("btn_berth_menu", topPanel, "ChangePlashka", guiControl);
        var bottom = Obj("big_down_plashka", guiObject, new Vector3(0f, -7.42f, 0f));
        ParamButton("big_down_back", bottom);
        ParamButton("big_down_upgrade", bottom);
        foreach (var (button, message) in new[] { ("big_down_button_sell", "SellShip"), ("big_down_button_remove", "UnloadShip") })
            Text("text", ParamButton(button, bottom, message, guiControl));
        gmh.bigDownPlashkaRender = bottom;
        Add<gui_switch_panels>(guiControl, "panel_a", topPanel, "panel_b", bottom).enabled = false;

        // H-6: the trip maps of the older rig (the passenger map's places 0-4, the cargo map's new-cargo button and cargo
        // orders), the trip confirm window, the new-cargo list (bricks, water, plywood), the need-oil window, the full-storage
        // window, the trip-upgraded window, and the ready-to-sail and reward notification icons.
        Set(gmh, "map", OldMap("gui_map", guiControl, 0, "ConfirmTrip", 0, 1, 2, 3, 4));
        var cargoMap = OldMap("gui_cargo_map", guiControl, 1, "ConfirmCargoTrip", 5, 6);
        ParamButton("new_cargo", cargoMap, "SelectNewCargo", guiControl);
        Set(gmh, "cargoMap", cargoMap);
        var confirm = OldWindow("gui_confirm_trip_old", "start_button", "StartTrip", "close", "CloseTrip");
        foreach (var label in new[] { "name", "gold", "xp", "time", "ppl_count", "repCount" }) Text(label, confirm);
        foreach (var icon in new[] { "trip_icon", "cargo_icon", "cargo_icon2", "cargo_icon3" }) Sprite(icon, confirm);
        Set(gmh, "confirmTrip", confirm);
        // The cargo orders' confirm window (place_5, place_6). Its start would lead to the cargo-loading window, whose code the
        // first commit left unfinished (gui_storage_scroll_control.LoadCargo has none), so it sends nothing.
        var confirmCargo = OldWindow("gui_confirm_trip_cargo", "start_button", "", "close", "CloseTrip");
        foreach (var label in new[] { "name", "gold", "xp", "time", "repCount" }) Text(label, confirmCargo);
        Sprite("trip_icon", confirmCargo);
        var schemes = new Transform[3]; // one to three goods of the order, each with its count and done mark
        for (int n = 0; n < 3; n++)
        {
            var scheme = Obj("cargo" + (n + 1), confirmCargo, false);
            for (int slot = 0; slot <= n; slot++)
            {
                string suffix = slot == 0 ? "" : (slot + 1).ToString();
                Text("cargo_count" + suffix, scheme);
                Add<MeshRenderer>(Sprite("done_icon" + suffix, scheme)).enabled = false;
            }
            schemes[n] = scheme.transform;
        }
        Add<gui_select_cargo_control>(confirmCargo, "cargoOne", schemes[0], "cargoTwo", schemes[1], "cargoThree", schemes[2]);
        Set(gmh, "confirmTripCargo", confirmCargo);
        var orderCargo = OldWindow("gui_order_cargo", "close", "CloseNewCargo");
        foreach (int trip in new[] { 200, 201, 202 }) ParamButton("Cargo_Item", orderCargo, "StartNewCargoTrip", null, trip);
        Set(gmh, "orderCargo", orderCargo);
        var needOil = OldWindow("gui_need_oil", "close", "CloseNeedOil");
        ParamButton("getOil", needOil, "AddOil", null, 20);
        Set(gmh, "needOil", needOil);
        Set(gmh, "storageUpgrade", OldWindow("gui_storage_upgrade", "close", "CloseUpgradeStorage"));
        var upgraded = OldWindow("gui_trip_upgraded_old");
        var trip0 = Sprite("trip0", upgraded);
        var trip1 = Sprite("trip1", upgraded);
        trip0.SetActive(false);
        trip1.SetActive(false);
        Sprite("trip_icon", upgraded);
        Add<gui_trip_upgraded_control>(upgraded, "trip0", trip0, "trip1", trip1);
        Set(gmh, "tripUpgraded", upgraded);
        Add<ship_info>(GameObject.Find("People_Spawner"));
        var notifs = cS.GetComponent<icon_notifs>();
        notifs.readytotrip_icon = NotifIcon("icon_ready_to_sail");
        notifs.reward_icon = NotifIcon("icon_reward");

        // H-14: the older rig's resource line, whose oil turns into the refill countdown at 0 oil.
        var actual = Obj("actual_res", topPanel);
        foreach (var label in new[] { "coins", "bux", "level", "rep" }) Text(label, actual);
        var oil = Text("oil", actual);
        var oilTimer = Obj("oil_timer", actual);
        Countdown<timer_sailTS>(oilTimer);
        oilTimer.SetActive(false);
        Add<gui_actual_res>(actual, "oilTimer", oilTimer, "oil", oil);

        // H-13: the level-up window (what the new level opens, and "ok" on to the rate-game window), the missions (two
        // active, counted by the older rig's paid trips), the missions button and window, and the badge of finished ones.
        var levelUp = OldWindow("gui_levelup");
        var available = Obj("now_available", levelUp);
        var ok = ParamButton("ok", available, "CloseLevelUp");
        var level02 = Prefab("level02");
        Add<tk2dSprite>(level02);
        Add<now_available>(available, "level02", level02, "okButton", ok);
        gmh.levelUp = levelUp;
        Set(gmh, "rateGame", OldWindow("gui_rate_game"));
        cS.list_allMissions = new System.Collections.Generic.List<global_missionsClass> {
            new global_missionsClass(1), new global_missionsClass(2), new global_missionsClass(3), new global_missionsClass(4) };
        cS.activeMissions = new[] { 0, 1, -1, -1 };
        cS.lastMissionID = 2;
        ParamButton("btn_missions", topPanel, "OpenMissions", guiControl);
        var missions = OldWindow("gui_missions");
        ParamButton("close", missions, "CloseMissions", guiControl);
        var complete = Prefab("mission_complete");
        ParamButton("complete", complete, "FinishMission");
        Add<gui_missions_generate>(missions, "panelCasual", MissionPanel("mission_casual"), "panelEvent", MissionPanel("mission_event"),
            "completeMission", complete);
        gmh.missions = missions;
        var badge = Prefab("missions_badge");
        Add<tk2dSprite>(badge);
        Text("count", badge);
        cS.GetComponent<notifs_control>().notifPrefab = badge;

        var ships = GameObject.Find("shipSelector").GetComponent<ship_basic_selector>();
        Set(GameObject.Find("Harbor/ships").GetComponent<ships_view_control>(), "shipSelector", ships.gameObject);
        foreach (var f in typeof(ship_basic_selector).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(ships, Ship(f.Name));
    }

    // The prefabs a berth_control shows over its berth, by field name.
    static object[] OldBerthParts()
    {
        var openBerth = Prefab("gui_open_berth");
        Add<tk2dSprite>(openBerth);
        Add<BoxCollider>(openBerth);
        Add<gui_openBerth>(openBerth);
        Add<tk2dButtonParam>(openBerth, "messageName", "OpenBerth", "targetObject", openBerth);
        for (int i = 0; i < 2; i++) Add<baloon_fly>(Sprite("env_baloon", openBerth));
        var speedUp = SpeedUpButton();
        return new object[] {
            "addNewShip", Plashka("plashka_add_ship", "AddShipFromBerth"),
            "shipPrefab", Ship("ship_sailing"),
            "sailTimer", Countdown<timer_sailTS>(Prefab("timer_sail")).gameObject,
            "openBerthPrefab", openBerth,
            "clickToSelectWay", Plashka("plashka_select_way", "OpenMap"),
            "clickToSail", Plashka("plashka_sail", "ShipStatusSwitch", true),
            "clickToSailCargo", Plashka("plashka_sail_cargo", "ShipStatusSwitch", true),
            "clickToSailCargoElement", Plashka("plashka_sail_element", "ShipStatusSwitch", true),
            "pplOnBerth", Plashka("plashka_ppl", null, true, "berth_ppl_now", "berth_ppl_need"),
            "cargoOnBerth", Plashka("plashka_cargo_loading", null, true, "berth_ppl_now", "berth_ppl_need"),
            "collectReward", Plashka("plashka_reward", "CollectReward", false, "gold", "xp"),
            "collectCargo", Plashka("plashka_collect_cargo", "CollectCargo", false, "count"),
            "speedUp", speedUp };
    }

    // Prefab: a plashka over a berth: a button (when message is given), a trip icon for syncIcon, and labels.
    static GameObject Plashka(string name, string message, bool icon = false, params string[] labels)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        if (message != null)
        {
            Add<BoxCollider>(go);
            Add<tk2dButtonParam>(go, "messageName", message);
        }
        if (icon) Add<syncIcon>(go, "icon", Sprite("icon", go));
        if (name == "plashka_collect_cargo") Sprite("item", go);
        foreach (var label in labels) Text(label, go);
        return go;
    }

    // A berth of the older rig (scene object or prefab): its number label, then berth_control with the parts above.
    static GameObject OldBerth(GameObject go, object[] parts, int id)
    {
        Add<tk2dSprite>(go);
        Text("number", go);
        var values = new System.Collections.Generic.List<object>(parts) { "berthID", id };
        Add<berth_control>(go, values.ToArray());
        return go;
    }

    // Prefab: a ship view, for both rigs' selectors: the point that tells when it has sailed out, the danger border, the gold
    // bag with its coins, passenger slots (its own children), the cargo crates ship_cargo_control reveals and ship_hide_cargo
    // fades, and waves.
    static GameObject Ship(string name, int seats = 4)
    {
        var go = Prefab(name);
        go.tag = "ship";
        Add<tk2dSprite>(go);
        Add<BoxCollider>(go);
        var bottom = Obj("bottom", go, new Vector3(0f, -2.2f, 0f));
        var danger = Sprite("danger", go);
        danger.SetActive(false);
        var coin = Prefab("coin");
        Add<tk2dSprite>(coin);
        Add<service_goToAlpha>(coin, "isGold", true).enabled = false;
        var gold = Sprite("gold", go);
        var coins = Add<coins_collect>(gold, "coin", coin);
        Add<service_goToAlpha>(gold, "isGold", true).enabled = false;
        gold.SetActive(false);
        for (int i = 0; i < seats; i++) Sprite("slot", go); // a seated passenger's grandparent is the ship (charTransparent)
        var cargoVisual = Obj("cargo", go, false);
        for (int i = 0; i < 2; i++) Sprite("slot", cargoVisual);
        var crates = Obj("cargo_container", go);
        Add<ship_hide_cargo>(crates).enabled = false;
        for (int i = 1; i <= 3; i++)
        {
            var crate = Sprite("cargo" + i, crates);
            Add<MeshRenderer>(crate).enabled = false;
            Add<service_goFromAlpha>(crate).enabled = false;
            Add<service_goToAlpha>(crate, "isCargo", true).enabled = false;
        }
        var back = Sprite("back_wave", go);
        var front = Sprite("front_wave", go);
        back.SetActive(false);
        front.SetActive(false);
        Add<ship_cargo_control>(go);
        Add<ship_control>(go, "bottomPoint", bottom, "dangerBorder", danger, "goldReward", coins, "peopleContainer", go,
            "cargoSlots", crates, "cargoVisual", cargoVisual, "backWave", back.transform, "frontWave", front.transform);
        return go;
    }

    // Prefab: a ship list window (either rig's): the row its scroll control copies per ship (name, capacities, picture, the
    // place/unload buttons) and a close button to the hub.
    static GameObject ShipList(string name, System.Type control, GameObject hub, string close)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        ParamButton("close", go, close, hub);
        var scroll = Obj("scroll", go);
        var area = Add<tk2dUIScrollableArea>(scroll);
        area.contentContainer = Obj("content", scroll);
        var layouts = new tk2dUILayout[2];
        for (int i = 0; i < 2; i++)
        {
            var row = Obj(i == 0 ? "ship_item" : "ship_alt_item", go);
            Sprite("gui_harbor_plashka", row);
            foreach (var label in new[] { "name", "ppl", "cargo" }) Text(label, row);
            Sprite("img", row);
            Text("button", ParamButton("place", row, i == 0 ? "SetShipToBerth" : "SellShip"));
            Text("button2", ParamButton("unload", row, "UnloadShip"));
            layouts[i] = Add<tk2dUILayout>(row);
        }
        var list = (Component)go.AddComponent(control);
        Set(list, "prefabItem", layouts[0]);
        Set(list, "prefabAltItem", layouts[1]);
        Set(list, "manualScrollableArea", area);
        layouts[1].gameObject.SetActive(false);
        return go;
    }

    // Prefab: a trip map of the newer rig: a place per trip id (tag tripPlace, its syncTripInfo labels, a ConfirmTrip button
    // whose param syncTripInfo sets) and "close".
    static GameObject TripMap(string name, params int[] tripIds)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<gui_trip_control>(go);
        ParamButton("close", go, "CloseMap");
        foreach (int id in tripIds)
        {
            var place = ParamButton("place_" + id, go, "ConfirmTrip");
            place.tag = "tripPlace";
            var time = Sprite("time", place);
            var count = Text("time_count", place);
            var min = Sprite("min", place);
            var hour = Sprite("hour", place);
            var lvl = Sprite("lvl", place);
            foreach (var hidden in new[] { min, hour, lvl }) hidden.SetActive(false);
            Add<syncTripInfo>(place, "id", id, "cachedTime", time, "cachedTimeCount", count, "cachedMin", min, "cachedHour", hour,
                "cachedLvl", lvl);
        }
        return go;
    }

    // Prefab: the newer rig's trip confirm window: rewards, time, the order's items and start/close.
    static GameObject ConfirmTripWindow()
    {
        var go = Prefab("gui_confirm_trip");
        Add<tk2dSprite>(go);
        foreach (var label in new[] { "name", "gold", "xp", "time" }) Text(label, go);
        Sprite("trip_icon", go);
        ParamButton("start_button", go, "StartTrip");
        ParamButton("close", go, "CloseTrip");
        for (int i = 1; i <= 4; i++)
        {
            var item = Obj("item" + i, go);
            Sprite("icon", item);
            Text("count", item);
        }
        return go;
    }

    // Prefab: the ship's storage window: capacity, the ship's icon, the picked count, load and close, and the row of three
    // cells its scroll control copies; each cell shows stored cargo to pick, or switches to a buy cell with the price.
    static GameObject ShipStorageWindow()
    {
        var go = Prefab("gui_ship_storage");
        Add<tk2dSprite>(go);
        var close = ParamButton("close", go);
        Text("capacity", go);
        var icon = Sprite("shipIcon", go);
        var now = Text("now", go);
        var total = Text("total", go);
        var load = ParamButton("loadButton", go, "CargoComplecting");
        load.GetComponent<tk2dButtonParam>().enabled = false;
        var scroll = Obj("scroll", go);
        var area = Add<tk2dUIScrollableArea>(scroll);
        area.contentContainer = Obj("content", scroll);
        var row = Obj("cargo_row", go);
        var cells = new System.Collections.Generic.List<object>();
        for (int i = 1; i <= 3; i++)
            foreach (var kind in new[] { "moudle0", "buyMoudle0" })
            {
                var cell = ParamButton(kind + i, row);
                foreach (var label in new[] { "count", "title" }) Text(label, cell);
                Sprite("item", cell);
                Sprite("background", cell);
                var picked = Text("now_count", cell);
                picked.SetActive(false);
                Add<gui_cargobutton_control>(cell, "counter", cell.transform.GetChild(0).gameObject, "nowCounter", picked);
                if (kind == "buyMoudle0") cell.SetActive(false);
                cells.Add(kind + i);
                cells.Add(cell);
            }
        Add<cargoPlashka_control>(row, cells.ToArray());
        var layout = Add<tk2dUILayout>(row);
        row.SetActive(false);
        Add<gui_storage_scroll_control>(go, "prefabItem", layout, "manualScrollableArea", area, "loadButton", load,
            "totalSpace", total, "nowSpaceTxt", now, "closeButton", close, "shipIcon", icon);
        return go;
    }

    // Prefab: an older-rig trip map: a place per trip (param = the trip's index in controlScript's trip list), "close", and
    // the switch to the other map (param 0 from the passenger map, 1 from the cargo map) map_control shows.
    static GameObject OldMap(string name, GameObject guiControl, int switchParam, string message, params int[] trips)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        ParamButton("close", go, "CloseMap", guiControl);
        var other = ParamButton("switch_map", go, "SwitchMap", null, switchParam);
        other.SetActive(false);
        Add<map_control>(go, "anotherMap", other);
        foreach (int trip in trips) ParamButton("place_" + trip, go, message, guiControl, trip);
        return go;
    }

    // Prefab: a mission's panel in the missions window.
    static GameObject MissionPanel(string name)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        foreach (var label in new[] { "destination", "count", "reward", "progress" }) Text(label, go);
        return go;
    }

    // A button of the project's own kind; the code (or the prefab) gives it its target.
    static GameObject ParamButton(string name, GameObject parent, string message = "", GameObject target = null, int param = 0)
    {
        var go = Sprite(name, parent);
        Add<BoxCollider>(go);
        Add<tk2dButtonParam>(go, "messageName", message, "targetObject", target, "param", param);
        return go;
    }

    // Prefab: an older-rig window with its buttons (name, message pairs); the hub wires their targets.
    static GameObject OldWindow(string name, params string[] buttons)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        for (int i = 0; i < buttons.Length; i += 2) ParamButton(buttons[i], go, buttons[i + 1]);
        return go;
    }

    // Prefab: the older rig's berth selector, a row per berth on offer (catalogue ids 8 and 4 to buy, id 1 locked until level
    // 10: its "place" button unlocks the row for bux and then builds it), and "close".
    static GameObject OldBerthSelector(GameObject guiControl)
    {
        var go = Prefab("gui_berths_scroll_control");
        Add<tk2dSprite>(go);
        ParamButton("close", go, "CloseBerths", guiControl);
        foreach (var (row, id) in new[] { ("berth_stone", 8), ("berth_hero", 4) })
        {
            var r = Obj(row, go);
            ParamButton("buy", r, "BerthBuyQuestion", guiControl, id);
        }
        var locked = Obj("berth_wooden", go);
        Add<gui_unlock_berth_plashka>(locked);
        Text("discription", locked);
        var place = ParamButton("place", locked, "UnlockPlashka", locked, 0);
        Text("button", place).GetComponent<tk2dTextMesh>().text = "Unlock";
        return go;
    }

    // Prefab: the building site with its countdown (berth_building reads the timer's seconds left).
    static GameObject BuildingSite()
    {
        var go = Prefab("berth_building");
        Add<tk2dSprite>(go);
        Add<berth_building>(go);
        Countdown<timer_buildTS>(Obj("timer", go));
        return go;
    }

    // A countdown label: the timer script with the h, m and s texts it writes.
    static T Countdown<T>(GameObject go) where T : Component =>
        Add<T>(go, "h", Text("h", go).transform, "m", Text("m", go).transform, "s", Text("s", go).transform);

    // Prefab: the older rig's speed-up button (its param is the timer id).
    static GameObject SpeedUpButton()
    {
        var go = Prefab("gui_speedup");
        Add<tk2dSprite>(go);
        Add<BoxCollider>(go);
        Add<tk2dButtonParam>(go, "messageName", "SpeedUp");
        Add<gui_speedup_control>(go);
        return go;
    }
}
