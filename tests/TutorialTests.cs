using Xunit;

public class TutorialTests
{
	// The first start leads from an egg through the build, the hatch and a dungeon to the main menu.
	[Fact]
	public void TheFirstStartLeadsFromAnEggThroughADungeonToTheMainMenu()
	{
		var G = Play.Start();
		Assert.True(Menus.IsTutorial);
		Assert.Contains("active=true", Play.Run("show TutorialEggs1"));
		var Out = Play.Run("tap TutorialEggs1", "tap InventoryBack", "tap SaveGunNameBox", "type Sparky", "tap SaveGunSubmit", "wait 3");
		Assert.Contains("POPUP Build", Out);
		Assert.Contains("POPUP Fight", Out);
		Assert.Equal(-1, Menus.GameMode);
		Assert.Equal("SlotSet0=1\nSlotName0=Sparky\nTeamMembers=0\nEggHatched0=True\n", Play.Run("saved SlotSet0", "saved SlotName0", "saved TeamMembers", "saved EggHatched0"));
		for (var i = 0; i < 6; i++) Play.Run("tap BattleElementalAttack0");
		Assert.Contains("active=true", Play.Run("show PostGameExit"));
		Assert.Contains("POPUP Well done", Play.Run("tap PostGameExit", "tap BattleElementalAttack0", "wait 1"));
		Assert.False(Menus.IsTutorial);
		Assert.Equal(0, G.MidTutorial);
		Assert.True(G.FullStamina());
		Assert.Contains("active=true", Play.Run("wait 5", "tap LogoImage", "tap MainBattle", "show PlayCampaign"));
		Assert.Equal(0, Menus.GameMode);
		Play.Start(false);
		Assert.False(Menus.IsTutorial);
	}
}
