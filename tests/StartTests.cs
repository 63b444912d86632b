/*
 * Tests what a first start saves, a gift of 1 gem and 10 gold, and that Saver reads missing keys
 * as empty values and gets each saved type back after a restart.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchGiftsOnceAndTheNextStartShowsTheLogo()
	{
		Play.Start();
		Assert.Equal("Gems=1\nCurrency=10\nLaunchedBefore=True\n", Play.Run("saved Gems", "saved Currency", "saved LaunchedBefore"));
		Play.Start(false);
		// The second start gives no second gem.
		Assert.Equal("Gems=1\n", Play.Run("saved Gems"));
		Assert.Contains("active=true", Play.Run("show LogoImage"));
	}

	[Fact]
	public void SaverReadsMissingKeysAsEmptyAndEachTypeBackAfterASave()
	{
		Play.Start();
		// Missing keys read as an empty string, 0, false and DateTime.MinValue.
		Assert.Equal(string.Empty, Saver.Get("Missing"));
		Assert.Equal(0, Saver.GetInt("Missing"));
		Assert.False(Saver.GetBoolean("Missing"));
		Assert.Equal(DateTime.MinValue, Saver.GetDate("Missing"));
		var When = new DateTime(2026, 1, 2, 3, 4, 5);
		Saver.Set("S", "a b");
		Saver.Set("I", -7);
		Saver.Set("B", true);
		Saver.Set("D", When);
		// Save must come before the restart, or the keys would not be read back.
		Saver.Save();
		Play.Start(false);
		Assert.Equal("a b", Saver.Get("S"));
		Assert.Equal(-7, Saver.GetInt("I"));
		Assert.True(Saver.GetBoolean("B"));
		Assert.Equal(When, Saver.GetDate("D"));
	}
}
