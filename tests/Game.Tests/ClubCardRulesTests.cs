// Card upgrades, the stack of won cards and relax slots, through the club's loader, saver and controllers.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test and calls Dispose after it, so each test has its own
/// prefsFile and deletes it.
/// </summary>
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
        // SaveControl's dataObj is given the data object's Transform, while the other controllers'
        // dataObj is given the GameObject.
        SceneKit.Add<SaveControl>(control, "dataObj", data.transform);
        SceneKit.Add<CardsControl>(control, "dataObj", data);
        SceneKit.Add<RelaxZoneControl>(control, "dataObj", data);
        SceneKit.Add<TimeControl>(control, "dataObj", data);
        // LoadData runs last, once every holder and controller is attached, and reads whatever
        // PlayerPrefs hold then; that is how a second Build reloads what SaveMainData wrote.
        SceneKit.Add<SaveLoadControl>(control, "dataObj", data).LoadData();
    }

    /// <summary>
    /// Both properties look the object up on each use, so after a second Build they read the
    /// reloaded data, not the instances from before the save.
    /// </summary>
    private UserCards Cards => data.GetComponent<UserCards>();
    private RelaxZone Zone => data.GetComponent<UserModules>().GetRelaxZoneByID(8);

    [Fact]
    public void UpgradeSpendsTheCopiesOfTheLevelLeftUnlocksThePlayerAndIsSaved()
    {
        PlayerPrefs.SetInt("cardsCount2", 3); // card 2 is locked player 11's, level 0 needs 1 copy
        Build();
        Assert.True(Cards.IsReadyToUp(2));

        // The state is saved and rebuilt before any check, so the asserts below see only what came
        // back through the prefs.
        control.GetComponent<CardsControl>().UpgradeCard(2);
        control.GetComponent<SaveControl>().SaveMainData();
        Build();

        Assert.Equal(1, Cards.GetCardByID(2).GetLevel());
        // 3 copies minus the 1 that level 0 spent leaves 2.
        Assert.Equal(2, Cards.GetCardSlotByCardID(2).GetCurrentCount());
        Assert.True(data.GetComponent<UserPlayers>().GetPlayerByID(11).IsUnlocked());
        Assert.True(Cards.IsReadyToUp(2)); // level 1 needs 2
    }

    [Fact]
    public void OccupiedRelaxSlotIsRestoredOccupiedAfterSaveAndLoad()
    {
        Build();
        int timerID = control.GetComponent<TimeControl>().CreateGlobalTimer(Timer.timerTypes.relaxZone, 600, 8);
        Zone.UseSlot(11, timerID, 30);

        control.GetComponent<SaveControl>().SaveMainData();
        Build();

        // The slot is found by the ID the timer had before the save, so that ID must come back
        // unchanged from the load.
        RelaxSlot slot = Zone.GetSlotByTimer(timerID);
        Assert.NotNull(slot);
        Assert.Equal(RelaxSlot.slotStates.inUse, slot.GetState());
        Assert.Equal(11, slot.GetPlayerID());
        Assert.Equal(30, slot.GetIncreaseValue());
    }
}
