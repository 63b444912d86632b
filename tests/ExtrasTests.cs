/*
 * Tests the main menu's extras: the friend code, the flashing More badge, leaderboard and
 * achievement reports, the settings screen and when ads are asked for. Most tests begin with
 * Play.AtMenu, a second start of a new save that has passed the logo.
 */
using Xunit;

public class ExtrasTests
{
	[Fact]
	public void FriendCodeIsMadeOnceAndKept()
	{
		Play.AtMenu();
		var Code = Play.Run("tap MainFriend", "show FriendMyBoxCode");
		// The code is six upper-case hexadecimal digits.
		Assert.Matches("text=\"[0-9A-F]{6}\"", Code);
		Play.Start(false);
		// A restart on the same folder shows the same code, so it is saved rather than made again.
		Assert.EndsWith(Code, Play.Run("tap LogoImage", "tap MainFriend", "show FriendMyBoxCode"));
		Play.AtMenu();
		// A new save makes a different code.
		Assert.NotEqual(Code, Play.Run("tap MainFriend", "show FriendMyBoxCode"));
	}

	/// <summary>
	/// The badge's output is read twice, half a second apart; a difference means it is still
	/// flashing.
	/// </summary>
	static bool Flashes() { return Play.Run("show MainMoreBadge") != Play.Run("wait 0.5", "show MainMoreBadge"); }

	[Fact]
	public void BadgeFlashesUntilMoreIsSeenForThatVersion()
	{
		var g = Play.AtMenu();
		Assert.True(Flashes());
		// Tapping More saves the seen flag for version 1 and stops the flashing.
		Assert.Equal("SeenApps1=True\n", Play.Run("tap MainMore", "saved SeenApps1"));
		Assert.False(g.MainMoreBadge.enabled || Flashes());
		g = Play.Start(false);
		Play.Run("tap LogoImage");
		Assert.False(g.MainMoreBadge.enabled || Flashes());
		g = Play.Start(false);
		g.SeenAppsVersion = 2;
		Play.Run("tap LogoImage");
		// Raising SeenAppsVersion to 2 brings the flashing back, since the saved flag counts only
		// for version 1.
		Assert.True(Flashes());
	}

	[Fact]
	public void LeaderboardsReportSavedValues()
	{
		Play.AtMenu();
		Saver.Set("level", 4);
		Saver.Set("totalOnlineWins", 2);
		// Both reports take their values from the save: 2 online wins and rank 4.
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
		// "bosses" maps to one achievement id and "nope" maps to none, so only one entry is
		// recorded.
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
		// Only the first logo tap and the last of the four calls ask for an ad: each other call
		// has ads off, the hat pack owned, or a purchase made.
		Assert.Equal(new[] { "FirstAd", "MenuReturnAd" }, Ads.Requests);
		// The pro edition turns ads off at its first launch.
		Host.Start(Play.Folder + "pro", "pro");
		Assert.Equal("AdsEnabled=False\nDeterminedAdSetting=True\n", Play.Run("saved AdsEnabled", "saved DeterminedAdSetting"));
		// The second pro start keeps ads off and shows the pro logo, whose tap asks for no ad.
		Host.Start(Play.Folder + "pro", "pro");
		Assert.Contains("LogoImagePro active=true", Play.Run("show LogoImagePro"));
		Assert.DoesNotContain("AD ", Play.Run("tap LogoImagePro"));
	}
}
