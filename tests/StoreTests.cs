/*
 * Tests the store: shown prices, price lookup by storefront and edition, failed and paid
 * purchases, the timed prize, the stamina refill and unlocks paid in gold or gems. Most tests
 * start at the main menu with keys saved by Play.AtMenu. Purchases fail unless Billing.Pays is
 * set, and Menus.MadePurchase records whether one went through.
 */
using System;
using Xunit;

public class StoreTests
{
	[Fact]
	public void TheStoreShowsPricesAndDimsOwnedPacks()
	{
		var G = Play.AtMenu("HatPack=True");
		var O = Play.Run("tap MainShop", "show StoreDiamondsPrice1", "show StoreBonusesPrice2", "show StoreItemsPrice3");
		Assert.Contains("StoreDiamondsPrice1 active=true text=\"$0.99\"", O);
		Assert.Contains("StoreBonusesPrice2 active=true text=\"$9.99\"", O);
		Assert.Contains("StoreItemsPrice3 active=true text=\"$59.99\"", O);
		// The owned hat pack's price is hidden and its tile dimmed to 0.2.
		Assert.False(G.StoreItemsPrice2.enabled);
		Assert.Contains("alpha=0.2", Play.Run("show StoreItemsHats"));
	}

	[Fact]
	public void PricesFollowTheStorefrontAndEdition()
	{
		var M = Play.AtMenu().Menu;
		Assert.Equal("$9.99", M.PurchasableItemCost("gold0"));
		// The default storefront prices only the plain ids; the Google storefront prices only the
		// managed ones, and hats keep their price on both.
		Assert.Equal("", M.PurchasableItemCost("gold0managed"));
		Settings.Storefront = AndroidStorefronts.Google;
		Assert.Equal("$9.99", M.PurchasableItemCost("gold0managed"));
		Assert.Equal("", M.PurchasableItemCost("gold0"));
		Assert.Equal("$1.99", M.PurchasableItemCost("hats"));
		Settings.IsPro = true;
		App.Initialize();
		// The pro edition, after App.Initialize, prices the plain ids again even with the Google
		// storefront set.
		Assert.Equal("$9.99", M.PurchasableItemCost("gold0"));
		Assert.Equal("", M.PurchasableItemCost("gold0managed"));
	}

	[Fact]
	public void AnUnpaidPurchaseGrantsNothing()
	{
		Play.AtMenu("Gems=5");
		Assert.Contains("POPUP Purchase Failed", Play.Run("tap MainShop", "tap StoreDiamonds2"));
		// An unpaid purchase leaves gems and the hat pack untouched.
		Assert.Equal("Gems=5\nHatPack=\n", Play.Run("tap StoreItemsHats", "saved Gems", "saved HatPack"));
		Assert.False(Menus.MadePurchase);
	}

	[Fact]
	public void APaidPurchaseGrantsWhatItsDescriptionSays()
	{
		Play.AtMenu("Gems=5", "Currency=10", "Stamina=1");
		Billing.Pays = true;
		Play.Run("tap MainShop", "tap StoreBonusesGold0", "tap StoreDiamonds3", "tap StoreItemsHats");
		// The gold bonus adds 4000 (10 to 4010) and the diamonds add 30 gems (5 to 35).
		Assert.Equal("Currency=4010\nGems=35\nHatPack=True\n", Play.Run("saved Currency", "saved Gems", "saved HatPack"));
		Assert.True(Menus.MadePurchase);
		Play.Run("tap StoreItemsCrown");
		// The crown grants gold, gems and stamina together and marks the king pack owned.
		Assert.Equal("Currency=24009\nGems=334\nStamina=1000\nKingPack=True\n", Play.Run("saved Currency", "saved Gems", "saved Stamina", "saved KingPack"));
	}

	[Fact]
	public void ThePrizeIsReadyOnlyAfterItsTimeAndOnlyClaimedFromTheMainMenu()
	{
		var G = Play.Start();
		Menus.TimeSinceLastPrize = G.Menu.TimeBetweenPrizes;
		Assert.False(G.PrizeReady());
		Menus.TimeSinceLastPrize += 1;
		// The prize is ready only when more time than TimeBetweenPrizes has passed, not at exactly
		// that time.
		Assert.True(G.PrizeReady());
		G = Play.AtMenu("Currency=10", "LastPrize=2000-01-01T00:00:00");
		G.IsMainMenu = false;
		// Off the main menu the claim is refused with a popup.
		Assert.Contains("POPUP CLAIM: Prizes can only", Play.Run("tap MainShop", "tap StorePrize"));
		G.IsMainMenu = true;
		var O = Play.Run("show StoreBonusesPrizeText", "tap StorePrize", "show PrizeText", "saved Currency", "tap PrizeBack", "tap MainShop", "tap StorePrize", "saved Currency");
		// The claim adds 100 gold (10 to 110); the second claim right after adds nothing.
		Assert.Equal("StoreBonusesPrizeText active=true text=\"CLAIM\" alpha=1\nPrizeText active=true text=\"100 Gold\" alpha=0.5\nCurrency=110\nCurrency=110\n", O);
		// Claiming stamps LastPrize with the current time, which starts the wait again.
		Assert.True(DateTime.Now - Saver.GetDate("LastPrize") < TimeSpan.FromMinutes(1));
	}

	[Fact]
	public void ARefillCostsOneGemAndFillsStamina()
	{
		var G = Play.AtMenu("Gems=2", "Stamina=3");
		// A refill costs one gem (2 to 1) and fills stamina.
		Assert.Equal("Gems=1\n", Play.Run("tap MainShop", "tap StoreBonusesStamina", "saved Gems"));
		Assert.True(G.FullStamina());
		G = Play.AtMenu("Gems=0", "Stamina=3");
		// With no gems, nothing is spent and stamina stays 3.
		Assert.EndsWith("Gems=0\nStamina=3\n", Play.Run("tap MainShop", "tap StoreBonusesStamina", "saved Gems", "saved Stamina"));
		// The NotEnoughStamina popup opens the store with the stamina tile flashing.
		G.EnoughStamina(99);
		Play.Run("tap PopupTwo1");
		var A = G.StoreBonusesStamina.color.a;
		Play.Run("wait 0.25");
		// The tile's alpha changes within a quarter second, so it is flashing.
		Assert.NotEqual(A, G.StoreBonusesStamina.color.a);
	}

	[Fact]
	public void AnUnlockChargesItsPriceOnceInGoldOrGems()
	{
		var G = Play.AtMenu("Currency=1000", "Gems=10");
		G.ShowUnlock("UnlockDoor4", "SaveSlot2", 0);
		// Price type 0 charges gold: the door costs 200, leaving 800.
		Assert.Equal("Currency=800\nUnlockDoor4=True\n", Play.Run("tap UnlockYes", "saved Currency", "saved UnlockDoor4"));
		G.ShowUnlock("UnlockSet2", "Set2", 1);
		// Price type 1 charges gems: the set costs 3, leaving 7, and gold stays at 800.
		Assert.Equal("Gems=7\nCurrency=800\nUnlockSet2=True\n", Play.Run("tap UnlockYes", "saved Gems", "saved Currency", "saved UnlockSet2"));
	}
}
