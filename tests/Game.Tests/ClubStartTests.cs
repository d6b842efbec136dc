using UnityEngine;
using Xunit;

public class ClubStartTests
{
	[Fact]
	public void ClubHomeStartsWithDefaultsInTheSystemLanguageAndRestoresWhatPauseSaved()
	{
		SystemLanguage machine = Application.systemLanguage;
		Application.SetSystemLanguage(SystemLanguage.Russian);
		try
		{
			var host = TestGame.Start("club");
			Assert.Empty(Engine.Exceptions);

			// A first start on empty PlayerPrefs: the default resources, the buildings' popups labelled in Russian.
			Assert.Equal("resourcePanel(Clone)\n  gold \"500\"\n  popularity \"0\"\n  crates \"50\"\n  premium \"20\"\n  teamRating \"0\"\n  AddCoins []\n  AddPremium []",
				host.Do("show resourcePanel(Clone)"));
			Assert.Contains("label \"Собрать\"", host.Do("show popup_coins(Clone)"));
			Assert.Contains("building_farm(Clone)", host.Do("show FarmControl"));

			// A spending is saved by the pause, and the next start on the same PlayerPrefs shows it.
			Assert.True(ClubScenes.Root.GetComponentInChildren<ResourcesControl>().TryAddResources(Resource.resourcesTypes.gold, -120));
			host.Do("pause");

			host = TestGame.Start("club", freshPrefs: false);
			Assert.Empty(Engine.Exceptions);
			Assert.Contains("gold \"380\"", host.Do("show resourcePanel(Clone)"));
		}
		finally
		{
			Application.SetSystemLanguage(machine);
		}
	}
}
