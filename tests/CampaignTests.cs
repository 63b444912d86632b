/*
 * Plays the campaign through the dungeon menu and Game calls. Begin saves a one-member team and a
 * given progress and taps past the logo. Win marks the current dungeon's last foe beaten and runs
 * GameOver. The tests check dungeon unlocking and cost, chapter changes, foe levels and names, and
 * the level-up prompt. They also check the triangle wave and the cave shapes that the Test
 * component builds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CampaignTests
{
	// A save with a one-monster team and full stamina, at the main menu.
	static Game Begin(int Progress = 0)
	{
		Play.Start();
		Saver.Set("SlotName0", "Bob");
		Saver.Set("TeamMembers", "0");
		Saver.Set("Stamina", 11);
		Saver.Set("CampaignProgress", Progress);
		Saver.Save();
		var G = Play.Start(false);
		Play.Run("tap LogoImage");
		return G;
	}

	static void Win(Game G, int Dungeon)
	{
		G.CurrentDungeon = Dungeon;
		G.WonLastGame = true;
		// CurrentEnemy is set to the last index of the dungeon's foes, so the win counts as
		// clearing the dungeon.
		G.CurrentEnemy = G.MonstersInDungeon(1, Dungeon) - 1;
		G.StartCoroutine(G.GameOver());
	}

	[Fact]
	public void ADungeonIsPaidForFoughtAndWonOpensTheNext()
	{
		var G = Begin();
		Assert.Contains("active=true", Play.Run("tap MainBattle", "tap PlayBack", "show MainBattle"));
		// With progress 0, only the first dungeon is open: open buttons show alpha 0.5, locked
		// ones 0.2.
		Assert.Equal("DungeonButton0 active=true text=\"\" alpha=0.5\nDungeonButton1 active=true text=\"\" alpha=0.2\n",
			Play.Run("tap MainBattle", "tap PlayCampaign", "show DungeonButton0", "show DungeonButton1"));
		Assert.Equal("Stamina=11\n", Play.Run("tap DungeonButton1", "saved Stamina"));
		var Cost = int.Parse(G.DungeonStaminas[0].text);
		Play.Run("tap DungeonButton0", "wait 1");
		Assert.Equal(11 - Cost, Saver.GetInt("Stamina"));
		Assert.Equal(-1, Menus.GameMode);
		Assert.NotEqual("", Saver.Get("CampaignMonsterData,1,0,0"));
		Assert.Equal(Saver.Get("CampaignMonsterData,1,0,0"), G.MonstersOpp[0].Data);
		Win(G, 0);
		Assert.Contains("active=true", Play.Run("show GameOverReturn"));
		// One cleared dungeon raises CampaignProgress from 0 to 1 and the saved level to 2.
		Assert.Equal("CampaignProgress=1\ntotalCampaignWins=1\nlevel=2\n", Play.Run("saved CampaignProgress", "saved totalCampaignWins", "saved level"));
		Assert.Contains("alpha=0.5", Play.Run("tap GameOverReturn", "wait 1", "show DungeonButton1"));
	}

	[Fact]
	public void AChapterCompletedOpensTheNextBeforeTheGameOverScreen()
	{
		var G = Begin(4);
		Play.Run("tap MainBattle", "tap PlayCampaign", "tap DungeonButton4", "wait 1");
		Win(G, 4);
		// Dungeon 4 is the last of chapter 1's five, so winning it shows the chapter screen first,
		// and GameOverReturn appears only after CompleteChapterExit.
		Assert.Contains("active=false", Play.Run("show GameOverReturn"));
		Assert.Contains("active=true", Play.Run("tap CompleteChapterExit", "show GameOverReturn"));
		Assert.Equal(2, G.CurrentChapter);
		Assert.Equal(5, Saver.GetInt("CampaignProgress"));
	}

	[Fact]
	public void DungeonsAndArrowsOpenByProgress()
	{
		var G = Begin(6);
		string Alphas(int Chapter)
		{
			G.ShowDungeon(Chapter);
			return string.Concat(G.DungeonButtons.Select(b => b.color.a == 0.5f ? "o" : "x")) + (G.DungeonArrowLeft.color.a == 0.5f ? "<" : "") + (G.DungeonArrowRight.color.a == 0.5f ? ">" : "");
		}
		// Progress 6 opens every dungeon index up to 6: all five of chapter 1 (0 to 4), the first
		// two of chapter 2 (5 and 6) and none of chapter 3, so the right arrow shows only where
		// the next chapter has an open dungeon.
		Assert.Equal("ooooo>", Alphas(1));
		Assert.Equal("ooxxx<", Alphas(2));
		Assert.Equal("xxxxx<", Alphas(3));
	}

	[Fact]
	public void FoesByChapterTheBossAndTheSavedFoe()
	{
		var G = Begin();
		Menus.GameMode = -1;
		BattleMonster Foe(int Chapter, int Enemy)
		{
			G.CurrentChapter = Chapter;
			G.ShowDungeon(Chapter);
			G.CurrentEnemy = Enemy;
			G.GenerateMonstersOpp();
			return G.MonstersOpp[0];
		}
		var A = Foe(1, 0);
		var B = Foe(2, 0);
		// A chapter-2 foe is six levels above the chapter-1 foe at the same place, and the boss at
		// index 2 is two levels above that.
		Assert.Equal(A.Level + 6, B.Level);
		Assert.Equal(G.CalculateOriginalHealth(B.Set, B.Level), B.MaxHealth);
		Assert.Equal(G.CalculateOriginalAttack(B.Set, B.Level), B.Attack);
		Assert.NotEqual(G.DungeonNames[0].text, B.Name);
		var Boss = Foe(2, 2);
		Assert.Equal("Frozen Burrow", Boss.Name);
		Assert.Equal(B.Level + 2, Boss.Level);
		// An entry saved under this key gives the data of the foe made for chapter 2, enemy 1.
		Saver.Set("CampaignMonsterData,2,0,1", "1,2,0,0,0,0,0,0");
		Assert.Equal("1,2,0,0,0,0,0,0", Foe(2, 1).Data);
		G.StartCoroutine(G.ShowCrew(2));
		G.CurrentEnemy = 3;
		G.GenerateMonstersOpp();
		Assert.Equal("Stage 2", G.MonstersOpp[0].Name);
	}

	// The first dungeon is one foe; a won dungeon can't be tried again, a lost one can.
	[Fact]
	public void TheLevelUpPromptIsAnsweredOnce()
	{
		var G = Begin();
		var A = "tap BattleElementalAttack0";
		Play.Run("tap MainBattle", "tap PlayCampaign", "tap DungeonButton0", "wait 1", A, A, A, A, A, A, A, "tap PostGameExit");
		Assert.Contains("active=false", Play.Run("show GameOverTryAgain"));
		Assert.Contains("POPUP Level Up: Your monster Bob", Play.Run("tap GameOverReturn", "tap PopupTwo1", "wait 2"));
		Play.Run("tap HomeBack", "wait 2", "tap MainBattle", "tap PlayCampaign", "tap DungeonButton0", "wait 1");
		G.MonstersYou[0].Health = 1;
		Assert.Contains("active=true", Play.Run(A, "show GameOverTryAgain"));
		Assert.Contains("GameOver active=false", Play.Run("tap GameOverTryAgain", "wait 1", "show GameOver"));
		G.MonstersYou[0].Health = 1;
		Assert.Contains("GameOverTitle active=true text=\"Defeat\"", Play.Run(A, "show GameOverTitle"));
		// The level-up prompt was answered on the first return, so a later return asks nothing.
		Assert.DoesNotContain("POPUP", Play.Run("tap GameOverReturn", "wait 2"));
		Assert.Contains("active=true", Play.Run("show DungeonButton0"));
	}

	[Fact]
	public void TriangleWaveAndTheCave()
	{
		// The wave has period 1, with 0 at whole numbers, 1 at halves and straight lines between,
		// so 3.5 gives 1 and -0.25 gives 0.5.
		foreach (var (X, Y) in new[] { (0f, 0f), (0.25f, 0.5f), (0.5f, 1f), (0.75f, 0.5f), (1f, 0f), (3.5f, 1f), (-0.25f, 0.5f) })
			Assert.Equal(Y, Game.TriangleWave(X), 4);
		var G = Begin();
		var T = G.GetComponent<Test>();
		var Tex = new Texture();
		// Radii lists how far each wall piece of a generated cave sits from its centre.
		List<float> Radii(float S, float Seed) => T.GenerateCave(S, Seed, Tex, Color.black).transform.Cast<Transform>().Select(w => w.localPosition.magnitude).ToList();
		Assert.Equal(Radii(0.5f, 0.3f), Radii(0.5f, 0.3f));
		Assert.NotEqual(Radii(0.5f, 0.3f), Radii(0.5f, 0.7f));
		// A first argument of 0 puts every piece at radius 10, to three decimals.
		Assert.All(Radii(0, 0.3f), r => Assert.Equal(10, r, 3));
		var Wall = T.GenerateCave(1, 0, Tex, Color.black).transform.Cast<Transform>().First().renderer.material;
		Assert.Same(Tex, Wall.mainTexture);
		Assert.Equal(Color.black, Wall.color);
	}
}
