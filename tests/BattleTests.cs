/*
 * Drives battles through Play commands. Fight writes a two-slot team to the saves, starts the game
 * over them, gives both members and one foe fixed stats, and deploys both sides. Each test then
 * taps battle controls or calls Game methods directly. The assertions check the shown text, the
 * Game state and the saved values that Play.Run returns as text.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
	// A campaign fight of a two-member team (set 0) against one foe of set 3 (neutral to set 0).
	static Game Fight(int FoeAttack = 10)
	{
		Play.Start();
		// Both slots hold the same block data, so the two members differ only by name.
		for (int i = 0; i < 2; i++) { Saver.Set("SlotName" + i, "Mon" + i); Saver.Set("SlotData" + i, "0,1,0,0,0,0,0,0,0,1,1,2,0,0,0,0"); }
		Saver.Set("TeamMembers", "0,1");
		Saver.Set("LaunchedBefore", true);
		Saver.Save();
		// The saves are written before this second start, so the game it begins reads them.
		var G = Play.Start(false);
		Play.Run("wait 1");
		Menus.GameMode = -1;
		G.GenerateMonstersYou();
		foreach (var M in G.MonstersYou) { M.MaxHealth = M.Health = 100; M.Attack = 20; M.Defense = 10; }
		G.MonstersOpp = new[] { new BattleMonster { Name = "Foe", Level = 1, Set = 3, MaxHealth = 30, Health = 30, Attack = FoeAttack, Defense = 10, Data = "" } };
		G.StartCoroutine(G.DeployMonster(true, 0));
		G.StartCoroutine(G.DeployMonster(false, 0));
		Play.Run("wait 0.5");
		return G;
	}

	[Fact]
	public void AttacksLowerBothSidesAndWinningShowsXPAndGold()
	{
		var G = Fight();
		// One attack of 20 against Defense 10 takes the foe from 30 to 19, a loss of 11.
		Assert.Contains("text=\"Foe 19/30\"", Play.Run("tap BattleElementalAttack0", "show BattleHealthOpp"));
		Assert.True(G.MonstersYou[0].Health < 100);
		for (int i = 0; i < 5 && !G.WonLastGame; i++) Play.Run("tap BattleElementalAttack0");
		Assert.True(G.WonLastGame);
		Assert.Contains("active=true text=\"+", Play.Run("show PostGameXPText0"));
		Assert.True(Saver.GetInt("SlotXP0") > 0);
		Assert.Equal("Currency=20\n", Play.Run("saved Currency"));
	}

	[Fact]
	public void LockedAttackOpensTheHelp()
	{
		Fight();
		Assert.Contains("active=true", Play.Run("tap BattleElementalAttack1", "show BattleHelp"));
		Assert.Contains("active=false", Play.Run("show BattleHelpIcon"));
		Assert.Contains("active=false", Play.Run("tap BattleHelpExit", "show BattleHelp"));
	}

	[Fact]
	public void SwapBringsOutTheSecondMember()
	{
		var G = Fight();
		Assert.Contains("text=\"Mon1 100/100\"", Play.Run("tap BattleSwap", "show SwapBox1"));
		Play.Run("tap SwapBox1");
		Assert.Equal(1, G.CurrentYou);
		Assert.True(G.AllowAttack && G.BattleMenu.activeSelf);
	}

	[Fact]
	public void BoostHealsForItsPrice()
	{
		var G = Fight();
		G.AddCurrency(90);
		G.MonstersYou[0].Health = 5;
		Assert.Contains("POPUP Heal", Play.Run("tap BattleBoosts", "tap BoostsHelpIcon"));
		Play.Run("tap BoostsItem0");
		Assert.Equal(100, G.MonstersYou[0].Health);
		Assert.Equal(75, Saver.GetInt("Currency"));
		Assert.True(G.BattleMenu.activeSelf);
	}

	[Fact]
	public void LosingEveryMonsterEndsTheRun()
	{
		// With foe Attack 1000, each foe hit knocks out a member; SwapBack is then hidden, so a
		// replacement must be picked from SwapBox1.
		var G = Fight(1000);
		Play.Run("tap BattleElementalAttack0");
		Assert.Contains("active=false", Play.Run("show SwapBack"));
		Play.Run("tap SwapBox1", "tap BattleElementalAttack0");
		Assert.False(G.WonLastGame || G.AllowAttack || G.MoreMonstersAvailable(G.MonstersYou));
		Assert.Contains("active=false", Play.Run("show PostGameXPText0"));
	}

	[Fact]
	public void DamageReadinessAndTheNextFoe()
	{
		var G = Fight();
		BattleMonster A = G.MonstersYou[0], D = G.MonstersOpp[0];
		int Plain = G.AttackDamage(A, D, 0, true);
		D.Set = 1;
		// Against set 1 the damage is the plain figure times 1.8, and against set 5 it is divided
		// by 1.8, both rounded; Fight's foe of set 3 gives the plain figure.
		Assert.Equal(Mathf.Round(Plain * 1.8f), G.AttackDamage(A, D, 0, true));
		D.Set = 5;
		Assert.Equal(Mathf.Round(Plain / 1.8f), G.AttackDamage(A, D, 0, true));
		Menus.Tunes["TuneCPUDamage"] = 2;
		// With TuneCPUDamage at 2, the call with false comes out twice the one with true.
		Assert.Equal(2 * G.AttackDamage(A, D, 3, true), G.AttackDamage(A, D, 3, false));
		Assert.False(G.ElementalAttackUnlocked(true, 1));
		A.Level = 3;
		Assert.True(G.ElementalAttackReady(true, 1));
		G.StartCoroutine(G.ExecuteAttack(true, 1));
		G.AllowAttack = true;
		Assert.False(G.ElementalAttackReady(true, 1));
		G.AttacksExecutedTotal += 2;
		Assert.True(G.ElementalAttackReady(true, 1));
		// The foe at index 0 has 1 health and falls to the attack, so the one at index 1 comes out
		// and the fight goes on.
		G.MonstersOpp = new[] { new BattleMonster { Health = 1 }, new BattleMonster { Health = 9, Data = "" } };
		G.CurrentOpp = 0;
		G.StartCoroutine(G.ExecuteAttack(true, 0));
		Play.Run("wait 1");
		Assert.Equal(1, G.CurrentOpp);
		Assert.False(G.WonLastGame);
	}

	[Fact]
	public void XPIsCappedBelowTheNextLevelAndGoldDoubles()
	{
		var G = Fight();
		int Cap = G.MonsterExperienceAtLevel(G.MonstersYou[0].Level + 1) - 1;
		// Cap is one short of the next level; slot 0 starts at Cap - 2 and ends at Cap, so its
		// gain stops short of a level-up.
		Saver.Set("SlotXP0", Cap - 2);
		Saver.Set("Doubler", "1");
		G.XPCredit[1] = 5;
		G.PostGame();
		Assert.Equal(Cap, Saver.GetInt("SlotXP0"));
		Assert.Equal(15, Saver.GetInt("SlotXP1"));
		Assert.Equal(0, G.MonsterToLevelUp);
		Assert.Equal(30, Saver.GetInt("Currency"));
	}
}
