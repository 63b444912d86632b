using Xunit;

public class ExtrasTests
{
	[Fact]
	public void FriendCodeIsMadeOnceAndKept()
	{
		Play.AtMenu();
		Assert.Matches("text=\"[0-9A-F]{6}\"", Play.Run("tap MainFriend", "show FriendMyBoxCode"));
		// The engine's random is seeded alike each start, so a kept code is told apart by hand.
		Saver.Set("code", "C0DE42");
		Saver.Save();
		Play.Start(false);
		Assert.Contains("text=\"C0DE42\"", Play.Run("tap LogoImage", "tap MainFriend", "show FriendMyBoxCode"));
	}

	static bool Flashes() { return Play.Run("show MainMoreBadge") != Play.Run("wait 0.5", "show MainMoreBadge"); }

	[Fact]
	public void BadgeFlashesUntilMoreIsSeenForThatVersion()
	{
		var g = Play.AtMenu();
		Assert.True(Flashes());
		Assert.Equal("SeenApps1=True\n", Play.Run("tap MainMore", "saved SeenApps1"));
		Assert.False(g.MainMoreBadge.enabled || Flashes());
		g = Play.Start(false);
		Play.Run("tap LogoImage");
		Assert.False(g.MainMoreBadge.enabled || Flashes());
		g = Play.Start(false);
		g.SeenAppsVersion = 2;
		Play.Run("tap LogoImage");
		Assert.True(Flashes());
	}

	[Fact]
	public void LeaderboardsReportSavedValues()
	{
		Play.AtMenu();
		Saver.Set("level", 4);
		Saver.Set("totalOnlineWins", 2);
		Assert.Contains("ONLINE_WINS=2 YOUR_LEADERBOARD_ID_RANK=4", Play.Run("tap MainLeaderboards"));
	}

	[Fact]
	public void SettingsOpenPrivacyAndSaveTheName()
	{
		Play.AtMenu();
		Assert.Contains("URL http://developer.example/AppPrivacyPolicy.pdf", Play.Run("tap MainSettings", "tap SettingsPrivacy"));
		Assert.Equal("PlayerName=Rex\n", Play.Run("tap SettingsChangeName", "type Rex", "saved PlayerName"));
	}

	[Fact]
	public void AchievementIsFoundByKey()
	{
		var g = Play.AtMenu();
		g.Menu.Achievement("bosses", 5);
		g.Menu.Achievement("nope", 7);
		Assert.Equal(5, GameServices.Achievements["YOUR_ACHIEVEMENT_ID_GLORY"]);
		Assert.Single(GameServices.Achievements);
	}

	[Fact]
	public void AdsOnlyWhenEnabledAndNothingBought()
	{
		Play.AtMenu();
		var g = Play.Start(false);
		Assert.Contains("AD FirstAd", Play.Run("tap LogoImage"));
		Saver.Set("AdsEnabled", false);
		g.Menu.MenuReturnAd();
		Saver.Set("AdsEnabled", true);
		Saver.Set("HatPack", true);
		g.Menu.MenuReturnAd();
		Saver.Set("HatPack", "");
		Menus.MadePurchase = true;
		g.Menu.MenuReturnAd();
		Menus.MadePurchase = false;
		g.Menu.MenuReturnAd();
		Assert.Equal(new[] { "FirstAd", "MenuReturnAd" }, Ads.Requests);
	}
}
