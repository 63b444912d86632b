using System.Collections.Generic;

/// <summary>
/// Localized strings: the English text of each key. A key with no entry is shown as it is.
/// </summary>
public static class Loc
{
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
		{ "Stage", "Stage" },
	};

	public static string L(string Key)
	{
		string Text;
		return English.TryGetValue(Key, out Text) ? Text : Key;
	}
}
