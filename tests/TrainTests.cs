/*
 * Tests the training room: the rock-paper-scissors round, meals and items, medicine for a sick
 * monster, the share screenshot, and how happiness falls over time into sickness. Train saves one
 * hatched monster in slot 0 whose egg was dated Hours ago, optionally with a happiness stamped
 * now, restarts and opens training from the chamber. Happiness and sickness are read back through
 * Game.
 */
using System;
using System.IO;
using Xunit;

public class TrainTests
{
	// A hatched monster in slot 0 whose egg was laid Hours ago, with Happiness set just now (null: never cared for).
	static Game Train(double Hours, float? Happiness)
	{
		Play.Start();
		Saver.Set("LaunchedBefore", true);
		Saver.Set("SlotName0", "Bob");
		Saver.Set("SlotData0", "0,1,0,0,0,0,0,0");
		Saver.Set("EggHatched0", true);
		Saver.Set("TeamMembers", "0");
		Saver.Set("SlotDate0", DateTime.Now.AddHours(-Hours));
		if (Happiness != null) { Saver.Set("SlotHappiness0", Happiness.Value); Saver.Set("SlotHappinessDate0", DateTime.Now); }
		Saver.Save();
		var G = Play.Start(false);
		G.Menu.Sho("Chamber");
		Play.Run("tap ChamberTrain");
		return G;
	}

	[Fact]
	public void ScissorsRoundGivesAResultAndAWinPleasesTheMonster()
	{
		var G = Train(1, 0.5f);
		Assert.Contains("POPUP Rock, Paper, Scissors!", Play.Run("tap TrainItem4"));
		Assert.Contains("active=true", Play.Run("show TrainHelpIcon"));
		// Rounds are played until a win, up to 30, so a run of losses or draws does not end the
		// test early.
		for (var i = 0; i < 30 && !G.TrainResult.text.Contains("win"); i++)
		{
			// Rounds that are not won leave happiness at 0.5.
			Assert.Equal("0.5", Saver.Get("SlotHappiness0").Substring(0, 3));
			Assert.Contains("Your monster picked", Play.Run("tap ScissorsRock", "show TrainResult"));
		}
		Assert.Contains("You win", G.TrainResult.text);
		// A win adds 0.1 happiness: 0.5 becomes 0.6.
		Assert.Equal(0.6f, G.GetHappiness(0), 2);
	}

	[Fact]
	public void MealFromThePieceListRaisesHappinessAndTrainBackTidiesUp()
	{
		var G = Train(1, 0.5f);
		// Pieces 1 and 2 are listed under piece 0; the second is piece 2, then pieces 0 and 1 under piece 2.
		Play.Run("tap TrainItem0", "tap TrainExtensionItem1");
		Assert.Equal(2, G.TrainSelectedPiece);
		Assert.Equal(G.TrainTypes[0].Pieces[2].InventoryGUI, G.TrainItems[0].texture);
		Play.Run("tap TrainItem0", "tap TrainExtensionItem1");
		Assert.Equal(1, G.TrainLastPieces[0]);
		Play.Run("tap TrainRoom");
		// The meal raises happiness by 0.2, from 0.5 to 0.7.
		Assert.Equal(0.7f, G.GetHappiness(0), 2);
		Play.Run("tap TrainItem2", "tap TrainRoom", "tap TrainBack");
		// Item 2 adds another 0.1, and leaving training removes the ball objects.
		Assert.Equal(0.8f, G.GetHappiness(0), 2);
		Assert.DoesNotContain(G.TrainingObjects, o => o.name.StartsWith("Ball"));
		Assert.Contains("active=true", Play.Run("show ChamberTrain"));
		Assert.Contains("active=false", Play.Run("show TrainMenu"));
		G.TrainItems[5] = null;
		// With TrainItems[5] cleared, opening training shows the happiness menu.
		Assert.Contains("active=true", Play.Run("tap ChamberTrain", "show HappinessMenu"));
	}

	[Fact]
	public void SickMonsterRefusesTheMealAndTakesTheMedicine()
	{
		// An egg 100 hours old that was never cared for is sick.
		var G = Train(100, null);
		Assert.True(G.GetSickness(0));
		Play.Run("tap TrainItem0", "tap TrainRoom");
		// A sick monster refuses the meal: the selection is cleared and happiness stays 0.
		Assert.Equal(-1, G.TrainSelectedItem);
		Assert.Equal(0f, G.GetHappiness(0));
		Play.Run("tap TrainItem7", "tap TrainRoom");
		Assert.False(G.GetSickness(0));
		// Medicine cures it and sets happiness to 0.3.
		Assert.Equal(0.3f, G.GetHappiness(0), 2);
	}

	[Fact]
	public void ShareTakeWritesTheScreenAndShowsTheChoices()
	{
		Train(1, 1).Menu.Sho("Chamber");
		Play.Run("tap ChamberShare", "tap ShareTake");
		// Taking a share writes Screen.png into the save folder.
		Assert.True(File.Exists(Path.Combine(Play.Folder, "Screen.png")));
		Assert.Contains("active=true", Play.Run("show SaveShareEmail"));
		Assert.Contains("active=false", Play.Run("show ShareTake"));
	}

	[Fact]
	public void HappinessFallsWithNeglectIntoSicknessAndSetsTheLevel()
	{
		var G = Train(100, 0.2f);
		Assert.Equal(0, G.GetHappinessIndex(0));
		Saver.Set("SlotHappiness0", 0.5f);
		Assert.Equal(1, G.GetHappinessIndex(0));
		Saver.Set("SlotHappiness0", 0.9f);
		// Happiness 0.2, 0.5 and 0.9 give indexes 0, 1 and 2.
		Assert.Equal(2, G.GetHappinessIndex(0));
		Saver.Set("SlotHappinessDate0", DateTime.Now.AddHours(-24));
		// 24 hours without care take 0.9 down to 0.4, which is not yet sick.
		Assert.Equal(0.4f, G.GetHappiness(0), 2);
		Assert.False(G.GetSickness(0));
		Saver.Set("SlotHappinessDate0", DateTime.Now.AddHours(-48));
		// 48 hours without care bring sickness.
		Assert.True(G.GetSickness(0));
		// A new egg in the slot starts happy whatever the slot's last monster felt.
		Saver.Set("SlotDate0", DateTime.Now);
		Assert.Equal(1f, G.GetHappiness(0), 2);
		Assert.Equal(2, G.GetHappinessIndex(0));
	}

	[Fact]
	public void ScissorsRule()
	{
		var G = Play.Start();
		// Rows are your pick and columns the monster's; equal picks give 0.
		int[,] Outcomes = { { 0, 2, 1 }, { 1, 0, 2 }, { 2, 1, 0 } };
		for (var You = 0; You < 3; You++)
			for (var Monster = 0; Monster < 3; Monster++)
				Assert.Equal(Outcomes[You, Monster], G.ScissorsOutcome(You, Monster));
	}
}
