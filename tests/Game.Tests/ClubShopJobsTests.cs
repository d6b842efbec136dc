// The Club home base's card, shop, home, academy, starter-pack and tutorial jobs (F-6, F-7, F-13 to F-19), clicked as a
// player clicks them through the start's scene.
using UnityEngine;
using Xunit;

public class ClubShopJobsTests
{
    static ResourcesControl Resources => ClubScenes.Root.GetComponentInChildren<ResourcesControl>();
    static Users_resources Wallet => ClubScenes.Data.GetComponent<Users_resources>();
    static UserCards Cards => ClubScenes.Data.GetComponent<UserCards>();

    // Popularity comes from won matches (one a win); the tests give it through the game's own resource code. The
    // recruiting centre's popup is built at start, so the game is restarted on the saved resources.
    static Host RestartWithPopularity(Host host, int popularity)
    {
        Assert.True(Resources.TryAddResources(Resource.resourcesTypes.popularity, popularity));
        host.Do("pause");
        return TestGame.Start("club", freshPrefs: false);
    }

    [Fact]
    public void F7_WonCardsAreTurnedOneByOneThenJoinTheCollection()
    {
        var host = TestGame.Start("club");
        // No click of the first commit's code hands out cards; a pack comes through ResourcesControl as an award would.
        Assert.True(Resources.TryAddResources(Resource.resourcesTypes.cards, 2));

        // Team rating 0: only Barry's card is open, so both are his, shown as one card with the count.
        string card = host.Do("show wonCard(Clone)");
        Assert.Contains("name \"Barry\"", card);
        Assert.Contains("count \"2\"", card);
        Assert.Equal(180f, GameObject.Find("wonCard(Clone)").transform.eulerAngles.y, 2);
        host.Do("click wonCard(Clone)");
        Assert.Equal(0f, GameObject.Find("wonCard(Clone)").transform.eulerAngles.y, 2);
        Assert.False(Cards.IsSlotExist(0));
        host.Do("click wonCard(Clone)");
        Assert.Null(Host.FindActive("wonCard(Clone)"));
        Assert.Null(Host.FindActive("cardsHelp(Clone)"));
        Assert.Equal(2, Cards.GetCardSlotByCardID(0).GetCurrentCount());

        // The next pack shows only its own card.
        Resources.TryAddResources(Resource.resourcesTypes.cards, 1);
        Assert.Contains("count \"1\"", host.Do("show wonCard(Clone)"));
    }

    [Fact]
    public void F6_CardManagerFiltersAndUpgradingACardRaisesItsPlayersMaxEnergy()
    {
        var host = TestGame.Start("club");
        Assert.NotNull(Host.FindActive("popup_closed(Clone)"));
        Resources.TryAddResources(Resource.resourcesTypes.cards, 1); // one of Barry's cards (F-7)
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
}
