/*
 * Tests the monsters screen: stats and levelling, team membership, destroying a monster, buying
 * and hatching an egg, and the stat, experience and door rules on Game. Seed writes one hatched
 * monster into slot 0 as the whole team, with the given gold, then restarts on the same folder and
 * opens the monsters screen. Tests then tap through homes, doors and chambers and read saved keys
 * back.
 */
using System;
using Xunit;

public class HomesTests
{
	// A hatched monster in slot 0, the whole team; the next start shows the logo.
	static Game Seed(int Gold)
	{
		Play.Start();
		foreach (var (K, V) in new[] { ("SlotName0", "Blobby"), ("SlotSet0", "2"), ("SlotData0", "0,1,0,0,0,0,0,0"), ("SlotXP0", "0"), ("PlacedEgg0", "True"), ("EggHatched0", "True"), ("TeamMembers", "0") }) Saver.Set(K, V);
		Saver.Set("SlotDate0", DateTime.Now);
		Saver.Set("Currency", Gold);
		Saver.Save();
		var G = Play.Start(false);
		Play.Run("tap LogoImage", "tap MainMonsters");
		return G;
	}

	[Fact]
	public void HomeShowsStatsLevelsUpOnceKeepsTheLastMemberAndDestroys()
	{
		Seed(200);
		// A level 1 monster costs 180 gold to level up.
		Assert.Equal("StatsName active=true text=\"Blobby\" alpha=1\nStatsLevelUpCost active=true text=\"180\" alpha=1\n", Play.Run("show StatsName", "show StatsLevelUpCost"));
		// 200 gold minus 180 leaves 20, and XP jumps to 100, the XP at level 2.
		Assert.Equal("SlotXP0=100\nCurrency=20\n", Play.Run("tap StatsLevelUp", "saved SlotXP0", "saved Currency"));
		// A second tap changes nothing, since 20 gold is too little for the next level.
		Assert.EndsWith("SlotXP0=100\nCurrency=20\n", Play.Run("tap StatsLevelUp", "saved SlotXP0", "saved Currency"));
		// Tapping the team box of the only member leaves it on the team.
		Assert.Equal("TeamMembers=0\n", Play.Run("tap HomeTeamBox", "saved TeamMembers"));
		Assert.Contains("active=true", Play.Run("tap HomeDoor", "wait 2", "show ChamberHatched"));
		Play.Run("tap ChamberDestroy", "tap PopupTwo1", "wait 2");
		// Confirming destroy clears both the monster's name and the team.
		Assert.Equal("SlotName0=\nTeamMembers=\n", Play.Run("saved SlotName0", "saved TeamMembers"));
	}

	[Fact]
	public void AnEmptyHomeSellsAnEggThatHatchesOnTimeAndJoinsTheTeam()
	{
		var G = Seed(100);
		Assert.Contains("active=true", Play.Run("tap HomeArrowRight", "tap HomeDoor", "wait 2", "show EggsSet0"));
		// A locked set offers its unlock, so nothing is placed.
		Assert.Equal("Currency=100\n", Play.Run("tap EggsSet0", "tap EggsSet3", "tap EggsPlace", "saved Currency"));
		// One egg of set 0 costs 10 gold (100 to 90) and goes in slot 1; the second place tap
		// charges nothing more.
		Assert.Equal("Currency=90\nSlotSet1=0\n", Play.Run("tap EggsSet0", "tap EggsPlace", "tap EggsPlace", "saved Currency", "saved SlotSet1"));
		// An empty build leaves for the home.
		Assert.Contains("HomeArrowLeft active=true", Play.Run("tap InventoryX", "tap Block0,0,0", "tap InventoryBack", "wait 2", "show HomeArrowLeft"));
		Saver.Set("SlotName1", "Eggy");
		// The egg is dated 45 seconds ago, so it is still counting down.
		Saver.Set("SlotDate1", DateTime.Now.AddSeconds(-45));
		Saver.Set("TeamMembers", "");
		Saver.Save();
		G = Play.Start(false);
		// An unhatched egg's hidden team box is a stray tap: it joins nothing and moves no home.
		Assert.EndsWith("\nTeamMembers=\n", Play.Run("tap LogoImage", "tap MainMonsters", "tap HomeArrowRight", "tap HomeTeamBox", "saved TeamMembers"));
		// The stray tap left the screen on home 1.
		Assert.Equal(1, G.HomePosition);
		// The saved date alone counts down, whichever home was seen since.
		Assert.Matches("text=\"0:1[3-5]\"", Play.Run("tap HomeDoor", "wait 5", "show EggText"));
		Assert.Matches("text=\"0:1[3-5]\"", Play.Run("tap ChamberBack", "wait 2", "tap HomeArrowLeft", "tap HomeArrowRight", "tap HomeDoor", "wait 2", "show EggText"));
		Saver.Set("SlotDate1", DateTime.Now.AddSeconds(-60));
		// A date 60 seconds back makes the egg hatch within a second, and the hatched monster
		// joins the team.
		Assert.Equal("EggHatched1=True\nTeamMembers=1\n", Play.Run("wait 1", "saved EggHatched1", "saved TeamMembers"));
		Assert.Contains("TickerCurrencyCoins active=true", Play.Run("tap ChamberBack", "wait 2", "show TickerCurrencyCoins"));
		// Home 1's box keeps its monster as the only member; home 0's box then adds slot 0, giving
		// "0,1".
		Assert.Equal("TeamMembers=1\nTeamMembers=0,1\n", Play.Run("tap HomeTeamBox", "saved TeamMembers", "tap HomeArrowLeft", "tap HomeTeamBox", "saved TeamMembers"));
	}

	[Fact]
	public void StatsLevelsAndDoorLocksFollowTheRules()
	{
		var G = Seed(0);
		// Set 0 at level 1 has health 100, attack 20 and defence 10.
		Assert.Equal((100, 20, 10), (G.CalculateOriginalHealth(0, 1), G.CalculateOriginalAttack(0, 1), G.CalculateOriginalDefense(0, 1)));
		Assert.True(G.CalculateOriginalAttack(3, 1) > G.CalculateOriginalAttack(0, 1) && G.CalculateOriginalHealth(0, 2) > G.CalculateOriginalHealth(0, 1));
		// Levels 1, 2 and 3 start at 0, 100 and 300 XP.
		Assert.Equal(new[] { 0, 100, 300 }, new[] { G.MonsterExperienceAtLevel(1), G.MonsterExperienceAtLevel(2), G.MonsterExperienceAtLevel(3) });
		Saver.Set("SlotXP0", 99);
		// At 99 XP the monster counts as ready to level, though its level is still 1.
		Assert.True(G.MonsterReadyToLevel(0));
		Assert.Equal(1, G.MonsterLevel(0));
		Saver.Set("SlotXP0", 200);
		Saver.Set("SlotAttackUpgrade0", 3);
		Assert.False(G.MonsterReadyToLevel(0));
		// 200 XP is level 2 and halfway from 100 to 300, so the progress is 0.5 and 100 XP remain.
		Assert.Equal((2, 0.5f, 100), (G.MonsterLevel(0), G.MonsterExperienceProgress(0), G.MonsterExperienceToNextLevelFromWhereYouAre(0)));
		// The attack upgrade adds its 3 points on top of the base attack.
		Assert.Equal(G.CalculateOriginalAttack(2, 2) + 3, G.GetAttack(0));
		Assert.Equal((false, true, true), (G.DoorLocked(2), G.DoorLocked(3), G.DoorLocked(4)));
		Saver.Set("level", 8);
		Saver.Set("UnlockDoor4", true);
		// Rank 8 opens door 3, and the saved unlock opens door 4; door 5 stays locked.
		Assert.Equal((false, false, true), (G.DoorLocked(3), G.DoorLocked(4), G.DoorLocked(5)));
		Saver.Set("TeamMembers", "");
		// A slot missing from an empty team maps to -1.
		Assert.Equal(-1, G.SlotToTeamID(0));
	}
}
