// Harbor's scenes, built in code: 0 the harbor (the newer rig under "Harbor" and the older rig beside it), 2 the ship shop.
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using static SceneKit;

public static partial class HarborScenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, BuildHarbor);
        Engine.RegisterScene(2, BuildShop);
    }

    static void BuildHarbor()
    {
        // Camera: the tk2d camera that the older rig scrolls (and parents the bus to), carrying ProCamera2D for the newer rig;
        // _GUIObject under it anchors the older rig's windows, main_scroll_area/Content is its scroll strip.
        var cam = Obj("tk2dCamera");
        Add<tk2dCamera>(cam);
        Add<Rigidbody>(cam).drag = 1f; // damped like a scene's body: each push of the bus's gas carries the camera 0.5 further
        Add<ProCamera2D>(cam);
        Add<ProCamera2DPanAndZoom>(cam);
        Add<camera_params>(cam);
        var guiObject = Obj("_GUIObject", cam);
        var levelProgress = Obj("level_progress", guiObject);
        Add<tk2dClippedSprite>(levelProgress);
        Add<gui_levelprogress_script>(levelProgress);
        var loading = Obj("loading", guiObject, false);
        var pplNow = Text("people_now", guiObject);
        var pplMax = Text("people_max", guiObject);
        var scrollArea = Obj("main_scroll_area", guiObject);
        Add<tk2dUIScrollableArea>(scrollArea);
        var content = Obj("Content", scrollArea);

        // The newer rig's root: scene_control builds every view from DataControl in its Awake.
        var root = Obj("Harbor");
        var data = Obj("DataControl", root);
        Add<user_resources>(data, "coins", 0, "premium", 0); // LoadResources adds the preset gold and premium to these
        Add<user_berths>(data);
        Add<user_ships>(data);
        Add<user_slots>(data);
        Add<user_timers>(data);
        Add<user_transport>(data);
        Add<user_trips>(data);
        Add<user_various>(data);
        Add<user_storage>(data);
        Add<user_recipes>(data);
        Add<user_humans>(data);
        var saveLoad = Obj("save_load", root);
        Add<save_load_control>(saveLoad, "dataObj", data);

        // _Control: the older rig's controller and the timer service of both rigs (a child of the root, for
        // transform.parent.GetComponentInChildren<control_time>()).
        var control = Obj("_Control", root);
        Add<controlScript>(control, "usersTrips", new[] { 0, 1, 2, 3, 4, 100, 101, 200, 201, 202, 300 },
            "showLoading", loading, "levelProgress", levelProgress, "list_berths", OldBerths(), "list_ships", OldShips(),
            "lastHarborID", 3, "res_coins", 1000, "res_bux", 100, "max_oil", 80);
        Add<control_time>(control, "dataObj", data);
        Add<icon_notifs>(control, "cam", cam, "bus_icon", NotifIcon("icon_bus"));
        Add<notifs_control>(control);

        // GUIControl: the newer rig's window manager, berth popups, window controllers and resource panel.
        var gui = Obj("GUIControl", root);
        Add<gui_manager>(gui, "mainCamera", cam, "cameraObj", cam, "camera", cam, "controlObj", root, "dataObj", data);
        Add<gui_popupControl>(gui, "dataObj", data, "controlObj", root,
            "defaultPos", new Vector3(6f, 1f, -5f), "berthLength", new Vector3(11.36f, 0f, 0f),
            "createNewBerth", CreateBerthPopup(), "addShip", Popup("popup_add_ship"));
        Add<gui_map_control>(gui, "dataObj", data);
        Add<gui_berths_control>(gui, "dataObj", data);
        Add<gui_realshop>(gui);
        Add<gui_storage_control>(gui);
        Add<gui_vehicle_control>(gui);
        Add<gui_startfield_popups>(gui);
        Add<gui_crafting_control>(gui, "dataObj", data);
        Add<gui_info_messages>(gui);
        Add<gui_questions>(gui);
        Add<gui_harbor_control>(gui, "dataObj", data);
        var transport = Obj("transport", root);
        Add<Gui_transport_control>(gui, "dataObj", data, "tranportObj", transport);
        var resPanel = Obj("panel_user_resources", gui);
        Text("coins", resPanel);
        Text("bux", resPanel);
        Text("rep", resPanel);

        // The newer rig's views and services, siblings under the root.
        var landscape = Obj("landscape", root);
        var land = Add<landscapeControl>(landscape, "cameraObj", cam.transform, "dataObj", data);
        land.landscapesCount = System.Enum.GetValues(typeof(user_landscape.landscapeTypes)).Length;
        foreach (var type in new[] { "beach", "classic", "rainbow", "clear", "sunset", "morning", "light_rain" })
            Set(land, type, Landscape("landscape_" + type));
        var berths = Obj("berths_control", root);
        Add<berths_control>(berths, "dataObj", data, "timeObj", control);
        Add<berth_selector>(berths, "wooden", Berth("berth_wooden"), "service_brokenForSale", Berth("berth_forSale"));
        var ships = Obj("ships", root);
        Add<ships_view_control>(ships, "dataObj", data);
        Add<ship_status_control>(ships, "dataObj", data);
        Add<ships_manager>(ships, "dataObj", data);
        Add<ship_selector>(ships);
        Add<transport_control>(transport, "dataObj", data, "guiObj", gui, "camera", cam);
        Add<transportslots_control>(transport, "dataObj", data, "timeObj", control);
        var humans = Obj("humans", root);
        Add<humans_control>(humans, "dataObj", data, "testHuman", Person("human", "head", "hair", "body", "legs"));
        Add<human_visual_generate>(humans);
        Add<TripsControl>(Obj("TripsControl", root), "dataObj", data, "timeObj", control);
        Add<crafting_control>(Obj("crafting_control", root), "dataObj", data);
        Add<storage_control_final>(Obj("storage_control_final", root), "dataObj", data);
        var buy = Obj("buyElement", root);
        Add<buyElement>(buy, "dataObj", data);
        Add<payment_utils>(buy, "dataObj", data);
        Add<resources_control>(Obj("resources_control", root), "dataObj", data, "resourcePanel", resPanel);
        Add<timeSkip>(Obj("timeSkip", root));
        Add<service_control>(Obj("service_control", root));
        Add<scene_control>(root, "dataObj", data, "saveLoadObj", saveLoad, "guiMainObj", gui, "landscape", landscape,
            "berths", berths, "shipsObj", ships, "transportObj", transport, "humansObj", humans);
        Add<mainControl>(root, "dataObj", data);
        BerthJobs(root);

        // The older rig's objects found by name: its GUI hub, the people and bus simulation, the cargo storage, the ship
        // prefabs, and ProCamera2D's pan target.
        var guiControl = Obj("_GUIControl");
        Add<gui_message_hendler>(guiControl);
        Add<camera_move_scroll>(content, "target", cam, "parent", scrollArea, "gui", guiControl);
        var walker = Person("char_men_basic", "head", "hair", "body", "legs", "leg01", "leg02");
        Add<character_generator>(walker);
        Add<ppl_ai>(walker);
        Add<ppl_back_ai>(walker).enabled = false; // the spawner switches it on for the people walking back
        Add<ppl_spawner>(Obj("People_Spawner"), "human", walker, "bus", Bus());
        Add<ppl_control>(Obj("peopleControl"), "gui_people_now", pplNow, "gui_people_max", pplMax);
        var storage = Obj("storage");
        Add<storage_control>(storage);
        Add<cargo_orders_generate>(storage);
        Add<ship_basic_selector>(Obj("shipSelector"));
        Obj("PC2DPanTarget");
        OldRigJobs();
        BuildShopJobs();
    }

    // Prefab: a backdrop with the three parallax layers landscapeControl follows.
    static GameObject Landscape(string name)
    {
        var go = Prefab(name);
        foreach (var layer in new[] { "layer0", "layer1", "layer2" }) Sprite(layer, go);
        return go;
    }

    // Prefab: a berth view; berths_control sets the sorting order of its "main" sprite.
    static GameObject Berth(string name)
    {
        var go = Prefab(name);
        Sprite("main", go);
        return go;
    }

    // Prefab: a berth popup, one tk2d button that gui_popupControl points at itself.
    static GameObject Popup(string name)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<tk2dButtonParam>(go);
        return go;
    }

    // Prefab: the popup over a plot for sale, with the gold and reputation it needs.
    static GameObject CreateBerthPopup()
    {
        var go = Popup("popup_createBerth");
        go.GetComponent<tk2dButtonParam>().messageName = "CreateBerth";
        Text("gold", go);
        Text("reputation", go);
        return go;
    }

    // Prefab: a person made of the part sprites that human_visual_generate and character_generator look up by name.
    static GameObject Person(string name, params string[] parts)
    {
        var go = Prefab(name);
        foreach (var part in parts) Sprite(part, go);
        return go;
    }

    // Prefab: the older rig's bus, with the parts busControl and ppl_spawner look up by name.
    static GameObject Bus()
    {
        var go = Prefab("bus");
        Add<busControl>(go, "busType", 1);
        foreach (var part in new[] { "bus", "driver", "wheel", "wheel2", "win", "back" }) Sprite(part, go);
        return go;
    }

    // Prefab: a notification icon of icon_notifs; its button sends the notification id to HandleNotif.
    static GameObject NotifIcon(string name)
    {
        var go = Prefab(name);
        Add<tk2dSprite>(go);
        Add<BoxCollider>(go);
        Add<notif_move_up>(go);
        Add<tk2dButtonParam>(go).messageName = "HandleNotif";
        return go;
    }
}
