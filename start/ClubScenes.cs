// Club's scenes, built in code: 0 the home base, 1 the match.
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using static SceneKit;

public static partial class ClubScenes
{
    // The home base's key objects of the scene being built, for the builders of the home-base jobs (start/ClubHome*.cs).
    public static GameObject Cam, Root, Data, Gui;

    public static void Register()
    {
        Engine.RegisterScene(0, BuildHome);
        Engine.RegisterScene(1, ClubMatchScene.Build);
    }

    static void BuildHome()
    {
        // Camera: gui_manager blocks its pan and zoom while a window is open; the resource panel and the on-screen
        // buttons are parented to it.
        Cam = Obj("Camera", null, new Vector3(0f, 0f, -10f));
        Add<ProCamera2D>(Cam);
        Add<ProCamera2DPanAndZoom>(Cam);

        // The root: SceneControl sets the base up in its Start; everything below is found with GetComponentInChildren.
        Root = Obj("SceneControl");
        Data = Obj("Data", Root);
        Add<Users_resources>(Data);
        Add<UserTimers>(Data);
        Add<UserPlayers>(Data);
        Add<UsersTeam>(Data);
        Add<UserModules>(Data);
        Add<UsersMatches>(Data);
        Add<UsersEnemyTeams>(Data);
        Add<UserTutorials>(Data);
        Add<UserGoods>(Data);
        Add<UserCards>(Data);
        Add<UserCells>(Data);
        Add<UserBuildings>(Data);
        Add<UserAward>(Data);
        Add<SceneControl>(Root, "dataObj", Data);
        var lang = Obj("languageControl", Root); // found by name (loadText, Localizator)
        Add<langControl>(lang);

        // The controllers, siblings under the root (they reach each other through transform.parent).
        var d = Data.transform;
        var saveControl = Control<SaveControl>("dataObj", d);
        Control<SaveLoadControl>("dataObj", Data);
        var resources = Control<ResourcesControl>("dataObj", Data, "saveControl", saveControl);
        Control<TimeControl>("dataObj", Data);
        var speedup = Control<SpeedupControl>("dataObj", Data);
        var farm = Control<FarmControl>("dataObj", Data);
        var coins = Control<CoinsCollectorControl>("dataObj", Data);
        var relax = Control<RelaxZoneControl>("dataObj", Data);
        var train = Control<TrainCenterControl>("dataObj", Data);
        var friendly = Control<FriendlyMatchesControl>("dataObj", Data);
        var story = Control<StoryMatchesControl>("dataObj", Data);
        var team = Control<TeamControl>("dataObj", Data);
        var shop = Control<ShopControl>("dataObj", Data);
        var sceneSelector = Control<SceneSelector>();
        Control<TutorialsControl>("dataObj", Data);
        Control<PlayersConrol>("dataObj", Data);
        var cards = Control<CardsControl>("dataObj", Data);
        var award = Control<AwardControl>("dataObj", d);
        Control<AdsControl>();
        Control<ActionsControl>("dataObj", d);
        Control<ActionsViewControl>("starterIcon", Button("icon_starterPack"));
        Control<BuildingsControl>("dataObj", Data, "coinsCollectorControl", coins.transform, "farmControl", farm.transform,
            "coinsCollectorPrefab", Building("building_coinsCollector"), "farmPrefab", FarmBuilding(),
            "gymPrefab", Building("building_gym"), "relaxZonePrefab", RelaxBuilding(), "recruitingPrefab", Building("building_recruiting"));
        Control<CellsControl>("dataObj", d);
        var realShop = Control<RealShopControl>();
        var iap = Obj("IAP", Root);
        Add<IAP.Purchaser>(iap);

        // GUI: the window manager; the window controllers are its children.
        Gui = Obj("GUI", Root);
        Add<GUIControl>(Gui, "sceneObj", Root);
        Add<gui_manager>(Gui, "mainCamera", Cam, "cameraObj", Cam, "camera", Cam, "controlObj", Root, "dataObj", Data,
            "langControlObj", lang.transform);
        Window<PopupsControl>("dataObj", d, "farmControl", farm.transform, "speedupControl", speedup.transform,
            "coinsCollectPopup", Popup("popup_coins", "coins_popup", "coins"), "startFarm", Popup("popup_startFarm", "farm_popup"),
            "speedupFarm", Popup("popup_speedupFarm", "farm_speedup", "h", "m", "s", "skipcost"),
            "farmReady", Popup("popup_farmReady", "farm_collect", "crates"), "startTraining", Popup("popup_training", "gym_popup"),
            "goRelax", Popup("popup_relax", "relax_popup"), "recruitPlayers", Popup("popup_recruit", "selection_popup"),
            "closedMechanics", ClosedPopup());
        Window<ResourcePanelGUIControl>("upPanel", ResourcePanel());
        Window<OnScreenButtonsControl>("sceneControl", Root.transform, "friendlyMatches", Button("button_friendly", "friendly_title"),
            "tournamentMatches", Button("button_tournament", "story_title"), "teamPrefab", Button("button_team", "team_title"),
            "shopPrefab", Button("button_shop", "shop_popup"));
        Window<MessagesControl>("dataObj", d, "awardControl", award.transform, "matchWinned", Message("message_winned", "results_wintitle", true),
            "matchDraw", Message("message_draw", "results_reward", true), "matchFailed", Message("message_failed", "results_failtitle", false));
        Window<RealShopGuiControl>("dataObj", d, "realShopObj", realShop.transform, "IAPcontrol", iap);
        Window<TutorialsGUIControl>("dataObj", d);
        Window<FarmGuiControl>("dataObj", d, "farmControl", farm);
        var relaxGui = Window<RelaxZoneGuiControl>("dataObj", d, "relaxZoneControl", relax.transform, "resourcesControl", resources.transform);
        var trainGui = Window<TrainCenterGuiControl>("dataObj", d, "trainCenterControl", train);
        Window<SelectionGuiControl>("dataObj", d, "selectionControl", cards.transform);
        Window<TeamSelectorGUI>("dataObj", d, "teamControl", team.transform);
        Window<MatchesGuiSelector>("dataObj", d, "friendlyMatchesControl", friendly.transform, "speedupControl", speedup.transform);
        Window<StoryMatchesGUI>("dataObj", d, "sceneSelector", sceneSelector.transform, "storyControl", story.transform, "speedupControl", speedup.transform);
        Window<ShopGuiControl>("dataObj", d, "shopControl", shop.transform);
        Window<HomeGuiControl>("dataObj", d);
        Window<AcademyGuiControl>("dataObj", d);
        Window<CardGuiDropAward>("dataObj", Data);
        Window<ServiceGuiControl>();
        Set(relax.GetComponent<RelaxZoneControl>(), "relaxZoneGui", relaxGui.transform);
        Set(train.GetComponent<TrainCenterControl>(), "trainCenterGui", trainGui.transform);

        // The windows and prefabs of the home-base jobs (start/ClubHome*.cs), one call each.
        JobsB.Build();
        JobsA.Build();
        MatchJobs.Build();
    }

    // A controller on its own child of the root, named after it.
    static GameObject Control<T>(params object[] values) where T : Component
    {
        var go = Obj(typeof(T).Name, Root);
        Add<T>(go, values);
        return go;
    }

    // A window controller on its own child of GUI, named after it (they reach gui_manager through transform.parent).
    static GameObject Window<T>(params object[] values) where T : Component
    {
        var go = Obj(typeof(T).Name, Gui);
        Add<T>(go, values);
        return go;
    }
}
