/*
 * One leaderboard; Menus reports the saved integer under Key to the board with this ID.
 */
using System;

[Serializable]
public class LeaderboardClass
{
	public string Name;
	public string Key;
	public string ID;
	public bool IsFloat;
	public bool Ascending;
	public LeaderboardClass(string N, string K, string I, bool F, bool A)
	{
		Name = N;
		Key = K;
		ID = I;
		IsFloat = F;
		Ascending = A;
	}
}
