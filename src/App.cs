/*
 * Holds app-wide configuration as static fields on a MonoBehaviour: store identity strings, the
 * in-app purchase catalogue, leaderboards, achievements, cross-promoted apps, supported languages
 * and unlock values. The arrays come from static initializers and are the same for both editions.
 * Initialize reads Settings.IsPro to pick the edition, then assigns the identity strings and
 * rebuilds IAPProducts. Name, BundleID, IAPProducts and the other strings set there stay null
 * until Initialize has run, so it has to be called before anything reads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so callers read the data through App directly and need no component
/// instance in a scene.
/// </summary>
[Serializable]
public class App : MonoBehaviour
{
	/// <summary>
	/// Starts false, and nothing here changes it.
	/// </summary>
	[NonSerialized]
	public static bool IsPortrait = false;

	/// <summary>
	/// Set by Initialize to "MonsterCrafter" or "MonsterCrafter Pro".
	/// </summary>
	[NonSerialized]
	public static string Name;
	
	[NonSerialized]
	public static string BundleDisplayName;
	
	[NonSerialized]
	public static string BundleID;
	
	[NonSerialized]
	public static string EvbebexURL;
	
	[NonSerialized]
	public static string SystemName;
	
	[NonSerialized]
	public static string MultiplayerName;
	
	[NonSerialized]
	public static string PushName;
	
	[NonSerialized]
	public static string AppleID;
	
	/// <summary>
	/// Empty in the pro edition, while WindowsPhoneBundleID below is empty in both editions.
	/// </summary>
	[NonSerialized]
	public static string WindowsStoreBundleID;
	
	[NonSerialized]
	public static string WindowsPhoneBundleID;
	
	/// <summary>
	/// Null until Initialize runs. Each call creates a fresh list, so calling it again replaces the
	/// catalogue instead of appending to it. Both editions add eleven products in the same order.
	/// </summary>
	[NonSerialized]
	public static List<IAP> IAPProducts;
	
	/// <summary>
	/// Initialize uses this as a working reference while it builds the list. Each product is a new
	/// IAP, so the list entries are distinct objects. After Initialize it still refers to the last
	/// product added, Gold Doubler.
	/// </summary>
	[NonSerialized]
	public static IAP IAPItem;
	
	/// <summary>
	/// Three leaderboards, built once when the type loads and not affected by the edition. Each
	/// pairs a display name with two further strings and two false flags.
	/// </summary>
	[NonSerialized]
	public static LeaderboardClass[] Leaderboards = {
		new LeaderboardClass("Dungeons Cleared","totalCampaignWins","YOUR_LEADERBOARD_ID_DUNGEONS_CLEARED",false, false),
		new LeaderboardClass("Online Wins","totalOnlineWins","YOUR_LEADERBOARD_ID_ONLINE_WINS",false,false),
		new LeaderboardClass("Rank","level","YOUR_LEADERBOARD_ID_RANK",false,false)
	};
	
	/// <summary>
	/// Five achievements. The sixth argument equals the entry's index in the array (0 to 4). The
	/// fifth argument runs 10, 200, 400, 300, 1000, so it does not rise with position.
	/// </summary>
	[NonSerialized]
	public static AchievementClass[] Achievements = 
	{
		new AchievementClass("Baby Steps","Play a dungeon","playAMatch","YOUR_ACHIEVEMENT_ID_BABY_STEPS",10,0,false),
		new AchievementClass("Friendly","1 person entered your code","friend1","YOUR_ACHIEVEMENT_ID_FRIENDLY",200,1,false),
		new AchievementClass("Glory","Fight 100 bosses","bosses","YOUR_ACHIEVEMENT_ID_GLORY",400,2,false),
		new AchievementClass("Veteran","Reach level 10","level1","YOUR_ACHIEVEMENT_ID_VETERAN",300,3,false),
		new AchievementClass("All Star","Reach level 30","level2","YOUR_ACHIEVEMENT_ID_ALL_STAR",1000,4,false)
	};
	
	/// <summary>
	/// Arguments follow the MoreApp constructor: image name, Apple id, Google id, Amazon id, then
	/// the Windows Store and Windows Phone ids, which are empty for all six entries. HockeyShowdown
	/// and Fiend have no Amazon id. For the other four, the Google and Amazon ids are the same
	/// string.
	/// </summary>
	[NonSerialized]
	public static MoreApp[] MoreApps = 
	{
		new MoreApp("Guncrafter","YOUR_APPLE_APP_ID_GUNCRAFTER","com.evbebex.guncraft","com.evbebex.guncraft",string.Empty,string.Empty),
		new MoreApp("Soccer2015","YOUR_APPLE_APP_ID_SOCCER2015","com.evbebex.soccershowdown2015","com.evbebex.soccershowdown2015",string.Empty,string.Empty),
		new MoreApp("HockeyShowdown","YOUR_APPLE_APP_ID_HOCKEYSHOWDOWN","com.evbebex.hockeyshowdown",string.Empty,string.Empty,string.Empty),
		new MoreApp("ShootingShowdown2","YOUR_APPLE_APP_ID_SHOOTINGSHOWDOWN2","com.evbebex.shootingshowdown2","com.evbebex.shootingshowdown2",string.Empty,string.Empty),
		new MoreApp("BasketballShowdown","YOUR_APPLE_APP_ID_BASKETBALLSHOWDOWN","com.evbebex.basketballshowdown","com.evbebex.basketballshowdown",string.Empty,string.Empty),
		new MoreApp("Fiend","YOUR_APPLE_APP_ID_FIEND","com.evbebex.GunCollector",string.Empty,string.Empty,string.Empty)
	};
	
	/// <summary>
	/// Seven Unity SystemLanguage values, with English first.
	/// </summary>
	[NonSerialized]
	public static SystemLanguage[] SupportedLanguages = { SystemLanguage.English, SystemLanguage.Spanish, SystemLanguage.French, SystemLanguage.Chinese, SystemLanguage.German, SystemLanguage.Russian, SystemLanguage.Japanese };
	
	/// <summary>
	/// Fourteen unlocks in three name groups: SaveSlot1-5 (50 to 2000), Grid1-4 (100 to 6000) and
	/// Set1-5 (50 to 6000). Within each group, Value rises with the number. SaveSlot4, Grid2 and
	/// Set3 all share 1000, so Value alone does not identify an entry.
	/// </summary>
	[NonSerialized]
	public static UnlockClass[] Unlocks = 
	{
		new UnlockClass("SaveSlot1",50),
		new UnlockClass("SaveSlot2",200),
		new UnlockClass("SaveSlot3",500),
		new UnlockClass("SaveSlot4",1000),
		new UnlockClass("SaveSlot5",2000),
		new UnlockClass("Grid1",100),
		new UnlockClass("Grid2",1000),
		new UnlockClass("Grid3",3000),
		new UnlockClass("Grid4", 6000),
		new UnlockClass("Set1",50),
		new UnlockClass("Set2",150),
		new UnlockClass("Set3",1000),
		new UnlockClass("Set4",3000),
		new UnlockClass("Set5",6000)
	};

	/// <summary>
	/// Assigns every identity string and rebuilds IAPProducts for one edition. It leaves the static
	/// arrays alone and does not check whether it has already run.
	/// </summary>
	public static void Initialize()
	{
		// Takes the free-edition branch when Settings.IsPro is false and the pro branch otherwise.
		if(!Settings.IsPro)
		{
			// Both branches set the same fields. Name, BundleID, PushName, AppleID and
			// WindowsStoreBundleID differ between editions, while BundleDisplayName, EvbebexURL,
			// SystemName and MultiplayerName are identical.
			Name = "MonsterCrafter";
			BundleDisplayName = "Crafter";
			BundleID = "com.evbebex.monstercrafter";
			EvbebexURL = "monstercrafter";
			SystemName = "MonsterCrafter";
			MultiplayerName = "MonsterCrafter";
			PushName = "MonsterCrafter";
			AppleID = "YOUR_APPLE_APP_ID";
			WindowsStoreBundleID = "YOUR_WINDOWS_STORE_APP_ID";
			WindowsPhoneBundleID = string.Empty;

			// The free list ends up with eleven products: seven consumable and four
			// non-consumable.
			IAPProducts = new List<IAP>();

			IAPItem = new IAP();
			IAPItem.Name = "Wallet of Gold";
			IAPItem.Description = "4000 Gold for Unlocking Items";
			IAPItem.PriceTier = 10;
			// iOS ids are BundleID plus a suffix, e.g. "com.evbebex.monstercrafter" + ".gold0".
			// Google ids append "managed" to that string, giving
			// "com.evbebex.monstercrafter.gold0managed".
			IAPItem.iOSID = "com.evbebex.monstercrafter.gold0";
			// In this branch only consumable products get a GoogleID. Hat Pack, King Pack, Tattoo
			// Pack and Gold Doubler leave it empty.
			IAPItem.GoogleID = "com.evbebex.monstercrafter.gold0managed";
			// AmazonID is empty for every product in both branches.
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Diamond Box";
			IAPItem.Description = "Diamonds for unlocking items";
			IAPItem.PriceTier = 1;
			IAPItem.iOSID = "com.evbebex.monstercrafter.diamonds1";
			IAPItem.GoogleID = "com.evbebex.monstercrafter.diamonds1managed";
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Bag of Diamonds";
			IAPItem.Description = "12 Diamonds for unlocking items";
			IAPItem.PriceTier = 5;
			IAPItem.iOSID = "com.evbebex.monstercrafter.diamonds2";
			IAPItem.GoogleID = "com.evbebex.monstercrafter.diamonds2managed";
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Case of Diamonds";
			IAPItem.Description = "30 Diamonds for unlocking items";
			IAPItem.PriceTier = 10;
			IAPItem.iOSID = "com.evbebex.monstercrafter.diamonds3";
			IAPItem.GoogleID = "com.evbebex.monstercrafter.diamonds3managed";
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Barrel of Diamonds";
			IAPItem.Description = "60 Diamonds for unlocking items";
			IAPItem.PriceTier = 20;
			IAPItem.iOSID = "com.evbebex.monstercrafter.diamonds4";
			IAPItem.GoogleID = "com.evbebex.monstercrafter.diamonds4managed";
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Truck of Diamonds";
			IAPItem.Description = "200 Diamonds for unlocking items";
			IAPItem.PriceTier = 50;
			IAPItem.iOSID = "com.evbebex.monstercrafter.diamonds5";
			IAPItem.GoogleID = "com.evbebex.monstercrafter.diamonds5managed";
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			// First non-consumable entry. Every product before it is consumable.
			IAPItem = new IAP();
			IAPItem.Name = "Hat Pack";
			IAPItem.Description = "Hat blocks for your monsters";
			IAPItem.PriceTier = 2;
			IAPItem.iOSID = "com.evbebex.monstercrafter.hats";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "King Pack";
			IAPItem.Description = "Crown for your monsters, 299 Diamonds, 19999 Gold, 999 Stamina";
			// 60 is the highest tier in the list. The tiers used are 1, 2, 5, 10, 20, 50 and 60.
			// Tier 10 is shared by Wallet of Gold and Case of Diamonds, and tier 2 by Hat Pack,
			// Tattoo Pack and Gold Box.
			IAPItem.PriceTier = 60;
			IAPItem.iOSID = "com.evbebex.monstercrafter.crown";		
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Tattoo Pack";
			IAPItem.Description = "Tattoos to decorate your monsters";
			IAPItem.PriceTier = 2;
			IAPItem.iOSID = "com.evbebex.monstercrafter.tattoos";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Gold Box";
			IAPItem.Description = "600 Gold for Unlocking Items";
			IAPItem.PriceTier = 2;
			IAPItem.iOSID = "com.evbebex.monstercrafter.goldbox";
			IAPItem.GoogleID = "com.evbebex.monstercrafter.goldboxmanaged";
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Gold Doubler";
			IAPItem.Description = "Earn 2x the Gold";
			IAPItem.PriceTier = 5;
			IAPItem.iOSID = "com.evbebex.monstercrafter.doubler";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			// Last product added, so IAPItem is left pointing at Gold Doubler.
			IAPProducts.Add(IAPItem);
		}
		else
		{	
			// Pro edition. It sets the same fields as the free branch, with its own bundle, push
			// and Apple ids.
			Name = "MonsterCrafter Pro";
			BundleDisplayName = "Crafter";
			BundleID = "com.evbebex.monstercrafterpro";
			EvbebexURL = "monstercrafter";
			SystemName = "MonsterCrafter";
			MultiplayerName = "MonsterCrafter";
			PushName = "MonsterCrafterPro";
			AppleID = "YOUR_PRO_APPLE_APP_ID";
			// The pro edition sets no Windows Store id.
			WindowsStoreBundleID = string.Empty;
			WindowsPhoneBundleID = string.Empty;

			// Same names, descriptions, price tiers and purchase types in the same order as the
			// free list, so a given index into IAPProducts refers to the same product in either
			// edition.
			IAPProducts = new List<IAP>();

			IAPItem = new IAP();
			IAPItem.Name = "Wallet of Gold";
			IAPItem.Description = "4000 Gold for Unlocking Items";
			IAPItem.PriceTier = 10;
			// iOS ids take the pro BundleID as prefix, e.g. "com.evbebex.monstercrafterpro.gold0",
			// so they differ from every free-edition id.
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.gold0";
			// Every GoogleID in the pro branch is empty, so iOSID is the only store id set for pro
			// products.
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Diamond Box";
			IAPItem.Description = "Diamonds for unlocking items";
			IAPItem.PriceTier = 1;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.diamonds1";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Bag of Diamonds";
			IAPItem.Description = "12 Diamonds for unlocking items";
			IAPItem.PriceTier = 5;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.diamonds2";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Case of Diamonds";
			IAPItem.Description = "30 Diamonds for unlocking items";
			IAPItem.PriceTier = 10;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.diamonds3";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Barrel of Diamonds";
			IAPItem.Description = "60 Diamonds for unlocking items";
			IAPItem.PriceTier = 20;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.diamonds4";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Truck of Diamonds";
			IAPItem.Description = "200 Diamonds for unlocking items";
			IAPItem.PriceTier = 50;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.diamonds5";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Hat Pack";
			IAPItem.Description = "Hat blocks for your monsters";
			IAPItem.PriceTier = 2;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.hats";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "King Pack";
			IAPItem.Description = "Crown for your monsters, 299 Diamonds, 19999 Gold, 999 Stamina";
			IAPItem.PriceTier = 60;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.crown";		
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Tattoo Pack";
			IAPItem.Description = "Tattoos to decorate your monsters";
			IAPItem.PriceTier = 2;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.tattoos";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Gold Box";
			IAPItem.Description = "600 Gold for Unlocking Items";
			IAPItem.PriceTier = 2;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.goldbox";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.Consumable;
			IAPProducts.Add(IAPItem);

			IAPItem = new IAP();
			IAPItem.Name = "Gold Doubler";
			IAPItem.Description = "Earn 2x the Gold";
			IAPItem.PriceTier = 5;
			IAPItem.iOSID = "com.evbebex.monstercrafterpro.doubler";
			IAPItem.GoogleID = string.Empty;
			IAPItem.AmazonID = string.Empty;
			IAPItem.Type = PurchaseType.NonConsumable;
			IAPProducts.Add(IAPItem);
		}
	}
	
	[NonSerialized]
	public static Metadata.Genre PrimaryFirstSubCategory;
	
	[NonSerialized]
	public static Metadata.Genre PrimarySecondSubCategory;
	
	[NonSerialized]
	public static Dictionary<Metadata.Language, string> Titles;
	
	[NonSerialized]
	public static Dictionary<Metadata.Language, string> Keywords;
	
	[NonSerialized]
	public static Dictionary<Metadata.Language, string> ReleaseNotes;
	
	[NonSerialized]
	public static string DescriptionReplacementiOS;
	
	[NonSerialized]
	public static string DescriptionReplacementGoogle;
	
	[NonSerialized]
	public static string DescriptionReplacementAmazon;

	public static void InitializeMetadata()
	{
	}
}
