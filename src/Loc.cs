/*
 * Serves every on-screen string through L, which looks the key up in one fixed English table. Some
 * entries are sentence pieces that callers finish: Menus.Restore joins L("Restored"), a space and
 * the count, giving "Purchases restored: 2" for two ids.
 */
using System.Collections.Generic;

/// <summary>
/// Localized strings: the English text of each key. A key with no entry is shown as it is.
/// </summary>
public static class Loc
{
	/// <summary>
	/// Keys are matched exactly and case-sensitively, so "gold" and "Gold" are separate entries,
	/// and both are listed. The collection initializer adds each pair with Add, so a key listed
	/// twice would throw when Loc is first used, and every L call would then fail.
	/// </summary>
	static Dictionary<string, string> English = new Dictionary<string, string> {
		{ "Yes", "Yes" },
		{ "No", "No" },
		{ "Cancel", "Cancel" },
		{ "Store", "Store" },
		{ "CLAIM", "CLAIM" },
		{ "PrizeClaimLockout", "Prizes can only be claimed from the main menu." },
		{ "NotEnoughGold", "Not Enough Gold" },
		{ "NotEnoughGoldExplanation", "You need more gold for this. Visit the store?" },
		{ "NotEnoughGems", "Not Enough Diamonds" },
		{ "NotEnoughGemsExplanation", "You need more diamonds for this. Visit the store?" },
		{ "NotEnoughStamina", "Not Enough Stamina" },
		{ "NotEnoughStaminaExplanation", "Stamina comes back over time, or refill it in the store." },
		{ "Finding match", "Finding match" },
		{ "MatchmakingFailed", "Matchmaking Failed" },
		{ "TryLater", "Check your connection and try again later." },
		{ "Insufficient Rank", "Insufficient Rank" },
		{ "InsufficientRankExplanation", "Win more battles to raise your rank and unlock this mode." },
		{ "ClanSubject", "Join my clan!" },
		{ "ClanBody_1", "Join my clan with this code in" },
		{ "FriendLast", "Get the game here:" },
		{ "LengthWarning_1", "Use at least" },
		{ "LengthWarning_2", "characters." },
		{ "Level Up", "Level Up" },
		{ "LevelUpExplanation_1", "Your monster" },
		{ "LevelUpExplanation_2", "is ready to level up. Go to its home now?" },
		{ "UnlockSure", "Are you sure?" },
		{ "QuitExplanationCampaign", "You will leave this dungeon and lose your progress in it." },
		{ "QuitExplanationOnline", "You will leave this match and give up the rematch." },
		{ "Destroy", "Destroy" },
		{ "Paused", "Paused" },
		{ "PausedWaiting", "The game is paused." },
		{ "Quit", "Quit" },
		{ "Resume", "Resume" },
		{ "DoorRankExplanation", "Reach rank 8 to open this door." },
		{ "PurchaseFailed", "Purchase Failed" },
		{ "PurchaseFailedExplanation", "The purchase did not go through. Nothing was charged." },
		{ "PurchaseDone", "Thank you! Your purchase has been added." },
		{ "Restore", "Restore" },
		{ "Restored", "Purchases restored:" },
		{ "Gold", "Gold" },
		{ "NotSignedIn", "Not Signed In" },
		{ "NotSignedInExplanation", "Sign in to the game services to invite a friend." },
		{ "RPSPick0", "Your monster picked rock." },
		{ "RPSPick1", "Your monster picked paper." },
		{ "RPSPick2", "Your monster picked scissors." },
		{ "RPSOutcome0", "A tie!" },
		{ "RPSOutcome1", "You win! Your monster is happier." },
		{ "RPSOutcome2", "You lose!" },
		{ "Slots0", "Jackpot! You win gold." },
		{ "Slots1", "Your monster loves the lights!" },
		{ "Slots2", "No luck this time." },
		{ "Victory", "Victory" },
		{ "Defeat", "Defeat" },
		{ "BattleHelpText", "Attack 0 is always ready. Attack n has element n and comes at level 3n, then needs n turns to charge. Each element beats the next: 0 beats 1, 1 beats 2, ... 5 beats 0." },
		{ "Boost0", "Heal" },
		{ "Boost1", "Power" },
		{ "Boost2", "Revive" },
		{ "BoostHelp0", "Restores the health of your monster in battle. Costs" },
		{ "BoostHelp1", "Raises the attack of your monster in battle by half for this run. Costs" },
		{ "BoostHelp2", "Restores the health of your whole team. Costs" },
		{ "gold", "gold" },
		{ "gems", "diamonds" },
		{ "Stage", "Stage" },
		{ "TutorialEggs", "Pick your first egg." },
		{ "TutorialBuild", "Build your monster block by block, then give it a name." },
		{ "TutorialFight", "Attack! After each win, carry on to the next foe." },
		{ "TutorialDone", "You cleared your first dungeon. Your adventure begins!" },
	};

	/// <summary>
	/// Returns the English text, or the key itself when the table has no entry for it. The
	/// tutorial's L("Welcome") finds no entry, so that popup's title reads "Welcome". A null key
	/// makes Dictionary.TryGetValue throw ArgumentNullException instead of falling back.
	/// </summary>
	public static string L(string Key)
	{
		string Text;
		// Because of this fallback, a misspelled key shows on screen as its own text and raises no
		// error, so check each new key against the table.
		return English.TryGetValue(Key, out Text) ? Text : Key;
	}
}
