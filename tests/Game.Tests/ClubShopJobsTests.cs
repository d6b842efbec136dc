// The Club home base's card, shop, home, academy, starter-pack and tutorial jobs (F-6, F-7, F-13 to F-19), clicked as a
// player clicks them through the start's scene.
using UnityEngine;
using Xunit;

public class ClubShopJobsTests
{
    static ResourcesControl Resources => ClubScenes.Root.GetComponentInChildren<ResourcesControl>();
    static Users_resources Wallet => ClubScenes.Data.GetComponent<Users_resources>();
    static UserCards Cards => ClubScenes.Data.GetComponent<UserCards>();

    // Popularity comes from drawn matches (one a draw); the tests give it through the game's own resource code. The
    // recruiting centre's popup is built at start, so the game is restarted on the saved resources.
    static Host RestartWithPopularity(Host host, int popularity)
    {
        Assert.True(Resources.TryAddResources(Resource.resourcesTypes.popularity, popularity));
        host.Do("pause");
        return TestGame.Start("club", freshPrefs: false);
    }

    [Fact]
    public void F6_CardManagerFiltersAndUpgradingACardRaisesItsPlayersMaxEnergy()
    {
        var host = TestGame.Start("club");
        Assert.NotNull(Host.FindActive("popup_closed(Clone)"));
        Resources.TryAddResources(Resource.resourcesTypes.cards, 1); // one of Barry's cards, as a drawn match deals them (F-7)
        host.Do("click wonCard(Clone)");
        host.Do("click wonCard(Clone)");
        host = RestartWithPopularity(host, 5);

        host.Do("click popup_recruit(Clone)");
        host.Do("click next");
        host.Do("click next"); // the first opening's tutorial (F-19)
        host.Do("click popup_recruit(Clone)");
        string all = host.Do("show content");
        Assert.Contains("card_player(Clone)", all); // Barry's: owned, player unlocked
        Assert.Contains("name \"Lusio\"", all);
        host.Do("click attack");
        string forwards = host.Do("show content");
        Assert.DoesNotContain("Barry", forwards);
        Assert.Contains("name \"Lusio\"", forwards);
        host.Do("click all");

        Player barry = ClubScenes.Data.GetComponent<UserPlayers>().GetPlayerByID(0);
        int maxEnergy = barry.GetMaxEnergy();
        host.Do("click upgrade");
        Assert.Null(Host.FindActive("selectionWindow(Clone)"));
        Assert.Equal(1, Cards.GetCardByID(0).GetLevel());
        Assert.Equal(0, Cards.GetCardSlotByCardID(0).GetCurrentCount());
        Assert.True(barry.GetMaxEnergy() > maxEnergy);
        Assert.True(barry.IsUnlocked());
    }

    [Fact]
    public void F19_AWindowsFirstOpeningShowsItsTutorialWhosePassingIsSaved()
    {
        var host = RestartWithPopularity(TestGame.Start("club"), 5);
        langControl lang = GameObject.Find("languageControl").GetComponent<langControl>();

        host.Do("click popup_recruit(Clone)");
        Assert.Contains("text \"" + lang.GetKeyValue("tutor_selector") + "\"", host.Do("show tutorialWindow(Clone)"));
        Assert.Null(Host.FindActive("selectionWindow(Clone)"));
        host.Do("click next");
        Assert.Contains("text \"" + lang.GetKeyValue("tutor_selector2") + "\"", host.Do("show tutorialWindow(Clone)"));
        host.Do("click next");
        Assert.Null(Host.FindActive("tutorialWindow(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutor_selectorOpening"));

        host = TestGame.Start("club", freshPrefs: false);
        host.Do("click popup_recruit(Clone)");
        Assert.NotNull(Host.FindActive("selectionWindow(Clone)"));
        Assert.Null(Host.FindActive("tutorialWindow(Clone)"));
    }

    [Fact]
    public void F13_CoinsShopTradesPremiumForGoldAndOpensThePremiumShopWhenPremiumIsShort()
    {
        var host = TestGame.Start("club");
        host.Do("click AddCoins");
        host.Do("click pos0"); // 3 premium for 900 gold
        Assert.Null(Host.FindActive("coinsShop(Clone)"));
        Assert.Contains("gold \"1400\"", host.Do("show resourcePanel(Clone)"));
        Assert.Equal(17, PlayerPrefs.GetInt("premium"));

        host.Do("click AddCoins");
        host.Do("click pos3"); // 65 premium: 17 is short
        Assert.Null(Host.FindActive("coinsShop(Clone)"));
        Assert.NotNull(Host.FindActive("premiumShop(Clone)"));
        Assert.Equal(1400, Wallet.GetResourceValue(Resource.resourcesTypes.gold));
        Assert.Equal(17, Wallet.GetResourceValue(Resource.resourcesTypes.premium));
    }

    [Fact]
    public void F14_PremiumForRealMoneyIsAddedOnlyWhenTheStorePays()
    {
        var host = TestGame.Start("club");
        host.Do("click AddPremium");
        host.Do("click pos0"); // the store stand-in answers unpaid
        Assert.Null(Host.FindActive("premiumShop(Clone)"));
        Assert.Equal(20, Wallet.GetResourceValue(Resource.resourcesTypes.premium));
        Assert.False(PlayerPrefs.HasKey("paymentCount"));

        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchaseForTest();
        host.Do("click AddPremium");
        host.Do("click pos0");
        Assert.Equal(65, Wallet.GetResourceValue(Resource.resourcesTypes.premium));
        Assert.Equal(65, PlayerPrefs.GetInt("premium"));
    }

    [Fact]
    public void F15_BoughtFarmAppearsOnTheFirstFreeCellsWithItsPopupAndAHomeNeedsPopularity()
    {
        var host = TestGame.Start("club");
        host.Do("click button_shop(Clone)");
        host.Do("click start#2"); // the home: popularity 0 of 100
        Assert.Null(Host.FindActive("shopWindow(Clone)"));
        Assert.Equal(500, Wallet.GetResourceValue(Resource.resourcesTypes.gold));
        Assert.Null(Host.FindActive("building_home(Clone)"));

        host.Do("click button_shop(Clone)");
        host.Do("click start"); // the farm, 15 gold
        Assert.Contains("gold \"485\"", host.Do("show resourcePanel(Clone)"));
        Assert.NotNull(Host.FindActive("building_farm(Clone)#2"));
        Assert.Equal(4f, Host.FindActive("building_farm(Clone)#2").transform.position.x); // cells 0 to 8, size 9
        Assert.False(ClubScenes.Data.GetComponent<UserCells>().GetUserCells()[8].IsCellFree());
        Assert.Equal(10, Host.FindActive("popup_startFarm(Clone)#2").GetComponent<tk2dButtonOneSprite>().param); // a new farm module

        host.Do("click button_shop(Clone)");
        Assert.Contains("goods_soldOut(Clone)", host.Do("show shopWindow(Clone)"));
    }

    [Fact]
    public void F16_BoughtHomeShowsItsResidents()
    {
        var host = TestGame.Start("club");
        Resources.TryAddResources(Resource.resourcesTypes.popularity, 100); // the home's open level
        host.Do("click button_shop(Clone)");
        host.Do("click start#2");
        Assert.Equal(475, Wallet.GetResourceValue(Resource.resourcesTypes.gold));

        host.Do("click popup_home(Clone)");
        string residents = host.Do("show homeWindow(Clone)");
        Assert.Contains("playerName \"Barry\"", residents);
        Assert.Contains("playerName \"Cortney\"", residents);
        Assert.Contains("playerName \"Rivaldo\"", residents);
        host.Do("click close");
        Assert.Null(Host.FindActive("homeWindow(Clone)"));
    }

    [Fact]
    public void F17_AcademyListsTheFreePlayersAndItsStartDoesNothingYet()
    {
        var host = TestGame.Start("club");
        // No academy building exists in the first commit's data (no module, goods or loader makes one), so its popup
        // never shows: this is the message the popup's button sends.
        ClubScenes.Gui.GetComponentInChildren<PopupsControl>().GoAcademy(0);
        string academy = host.Do("show academyWindow(Clone)");
        Assert.Contains("playerName \"Barry\"", academy);
        Assert.Contains("playerName \"Lusio\"", academy);

        host.Do("click startAcademy"); // its handler is empty in the first commit
        Assert.NotNull(Host.FindActive("academyWindow(Clone)"));
        host.Do("click close");
        Assert.Null(Host.FindActive("academyWindow(Clone)"));
    }

    [Fact]
    public void F18_StarterPackIconRunsADayAndItsTapDoesNothingYet()
    {
        var host = TestGame.Start("club");
        UserTimers timers = ClubScenes.Data.GetComponent<UserTimers>();
        Assert.True(timers.isTimerTypeExist(Timer.timerTypes.actionTimer));
        Assert.InRange(timers.GetTimerSeconds(timers.GetTimerByType(Timer.timerTypes.actionTimer).GetTimerID(), true), 86390, 86400);

        int objects = Objects();
        host.Do("click icon_starterPack(Clone)"); // its handler is empty in the first commit
        Assert.Equal(objects, Objects());
    }

    static int Objects()
    {
        int count = 0;
        foreach (GameObject root in Engine.Roots) count += root.GetComponentsInChildren<Transform>().Length;
        return count;
    }
}
