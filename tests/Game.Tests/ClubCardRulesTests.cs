// Card upgrades, the stack of won cards and relax slots, through the club's loader, saver and controllers.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ClubCardRulesTests : IDisposable
{
    private readonly string prefsFile = TestGame.FreshPrefs();
    private GameObject root, data, control;

    public void Dispose() => File.Delete(prefsFile);

    /// <summary>The data object with its holders and the controllers beside it; then the game's own LoadData.</summary>
    private void Build()
    {
        Engine.Reset();
        Debug.quiet = true;
        root = SceneKit.Obj("SceneControl");
        data = SceneKit.Obj("data", root);
        data.AddComponent<Users_resources>(); data.AddComponent<UserTimers>(); data.AddComponent<UsersTeam>();
        data.AddComponent<UserPlayers>(); data.AddComponent<UserCards>(); data.AddComponent<UserCells>();
        data.AddComponent<UserModules>(); data.AddComponent<UserBuildings>(); data.AddComponent<UserGoods>();
        data.AddComponent<UsersEnemyTeams>(); data.AddComponent<UsersMatches>(); data.AddComponent<UserTutorials>();
        control = SceneKit.Obj("control", root);
        SceneKit.Add<SaveControl>(control, "dataObj", data.transform);
        SceneKit.Add<CardsControl>(control, "dataObj", data);
        SceneKit.Add<RelaxZoneControl>(control, "dataObj", data);
        SceneKit.Add<TimeControl>(control, "dataObj", data);
        SceneKit.Add<SaveLoadControl>(control, "dataObj", data).LoadData();
    }

    private UserCards Cards => data.GetComponent<UserCards>();
    private RelaxZone Zone => data.GetComponent<UserModules>().GetRelaxZoneByID(8);

    [Fact]
    public void UpgradeSpendsTheCopiesOfTheLevelLeftUnlocksThePlayerAndIsSaved()
    {
        PlayerPrefs.SetInt("cardsCount2", 3); // card 2 is locked player 11's, level 0 needs 1 copy
        Build();
        Assert.True(Cards.IsReadyToUp(2));

        control.GetComponent<CardsControl>().UpgradeCard(2);
        control.GetComponent<SaveControl>().SaveMainData();
        Build();

        Assert.Equal(1, Cards.GetCardByID(2).GetLevel());
        Assert.Equal(2, Cards.GetCardSlotByCardID(2).GetCurrentCount());
        Assert.True(data.GetComponent<UserPlayers>().GetPlayerByID(11).IsUnlocked());
        Assert.True(Cards.IsReadyToUp(2)); // level 1 needs 2
    }

    [Fact]
    public void WonCardsJoinTheCollectionOnlyAfterTheLastIsShown()
    {
        Build(); // team rating 0: only card 0 is open
        GameObject camera = SceneKit.Obj("camera", root);
        camera.AddComponent<Com.LuisPedroFonseca.ProCamera2D.ProCamera2DPanAndZoom>();
        GameObject gui = SceneKit.Obj("gui", root);
        SceneKit.Add<gui_manager>(gui, "mainCamera", camera, "cameraObj", camera, "langControlObj", camera.transform);
        GameObject card = SceneKit.Prefab("card");
        SceneKit.Add<CardControl>(card, "name", Text(card, "name"), "position", Text(card, "position"), "count", Text(card, "count"),
            "icon", SceneKit.Obj("icon", card).AddComponent<tk2dSprite>().transform);
        card.AddComponent<BoxCollider>(); card.AddComponent<tk2dButtonOneSprite>();
        GameObject help = SceneKit.Prefab("help");
        help.AddComponent<LangInit>();
        CardGuiDropAward drop = SceneKit.Add<CardGuiDropAward>(SceneKit.Obj("drop", gui), "casualCard", card, "help", help, "dataObj", data);

        control.GetComponent<CardsControl>().AddCardsInStack(2);
        drop.ShowAwardFromStack();
        GameObject shown = GameObject.Find("card(Clone)");
        Engine.Click(shown); // turns it
        Assert.False(Cards.IsSlotExist(0));
        Engine.Click(shown); // dismisses the last card

        Assert.Equal(2, Cards.GetCardSlotByCardID(0).GetCurrentCount());
        Assert.Empty(Cards.GetCardsFromStack());
    }

    private static Transform Text(GameObject parent, string name) => SceneKit.Obj(name, parent).AddComponent<tk2dTextMesh>().transform;

    [Fact]
    public void OccupiedRelaxSlotIsRestoredOccupiedAfterSaveAndLoad()
    {
        Build();
        int timerID = control.GetComponent<TimeControl>().CreateGlobalTimer(Timer.timerTypes.relaxZone, 600, 8);
        Zone.UseSlot(11, timerID, 30);

        control.GetComponent<SaveControl>().SaveMainData();
        Build();

        RelaxSlot slot = Zone.GetSlotByTimer(timerID);
        Assert.NotNull(slot);
        Assert.Equal(RelaxSlot.slotStates.inUse, slot.GetState());
        Assert.Equal(11, slot.GetPlayerID());
        Assert.Equal(30, slot.GetIncreaseValue());
    }

    [Fact]
    public void FinishedRestFreesItsSlot()
    {
        Build();
        SceneKit.Add<gui_manager>(SceneKit.Obj("gui", root));
        GameObject relaxRender = SceneKit.Prefab("relax");
        relaxRender.AddComponent<RelaxZoneViewControl>();
        BuildingsControl buildings = SceneKit.Add<BuildingsControl>(SceneKit.Obj("buildings", root), "dataObj", data, "relaxZonePrefab", relaxRender);
        buildings.CreateBuilding(data.GetComponent<UserBuildings>().allBuildingsOnMap.Find(b => b.GetModuleID() == 8));
        int timerID = control.GetComponent<TimeControl>().CreateGlobalTimer(Timer.timerTypes.relaxZone, 0, 8);
        Zone.UseSlot(0, timerID, 5);
        Assert.False(Zone.IsFreeSlostExist());

        Engine.Step(); // the timer is over: TimeControl hands it to RelaxZoneControl.FinishRelaxing

        Assert.True(Zone.IsFreeSlostExist());
        Assert.Equal(-1, Zone.GetSlotByID(0).GetTimerID());
    }
}
