/*
 * Follows one new save through the whole first-start tutorial by player commands, checking what
 * each step saves and shows, and that the tutorial ends and stays ended after a restart.
 */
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
		// The tutorial battle runs in game mode -1.
		Assert.Equal(-1, Menus.GameMode);
		Assert.Equal("SlotSet0=1\nSlotName0=Sparky\nTeamMembers=0\nEggHatched0=True\n", Play.Run("saved SlotSet0", "saved SlotName0", "saved TeamMembers", "saved EggHatched0"));
		// Boosts and pause are hidden, and the opponent starts at 110 health.
		Assert.Equal("BattleBoosts active=false text=\"\" alpha=0.5\nPauseButton active=false text=\"\" alpha=0.5\nBattleHealthOpp active=true text=\"Mossy Burrow 110/110\" alpha=1\n",
			Play.Run("show BattleBoosts", "show PauseButton", "show BattleHealthOpp"));
		// Six elemental attacks end the battle.
		for (var i = 0; i < 6; i++) Play.Run("tap BattleElementalAttack0");
		Assert.Contains("active=true", Play.Run("show PostGameExit"));
		var End = Play.Run("tap PostGameExit", "wait 1", "show GameOverTitle");
		Assert.Contains("POPUP Well done", End);
		Assert.Contains("text=\"Victory\"", End);
		Assert.False(Menus.IsTutorial);
		Assert.Equal(0, G.MidTutorial);
		// The tutorial ends with full stamina.
		Assert.True(G.FullStamina());
		Assert.Contains("active=true", Play.Run("wait 5", "tap LogoImage", "tap MainBattle", "show PlayCampaign"));
		Assert.Equal(0, Menus.GameMode);
		Play.Start(false);
		// A restart does not bring the tutorial back.
		Assert.False(Menus.IsTutorial);
	}
}
