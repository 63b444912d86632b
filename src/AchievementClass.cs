/*
 * Serializable achievement record; the constructor copies its seven one-letter arguments into the
 * fields in declaration order, X into Index.
 */
using System;

[Serializable]
public class AchievementClass
{
	public string Name;
	public string Description;
	public string Key;
	public string ID;
	public int Points;
	public int Index;
	public bool Hidden;
	public AchievementClass(string N, string D, string K, string I, int P, int X, bool H)
	{
		Name = N;
		Description = D;
		Key = K;
		ID = I;
		Points = P;
		Index = X;
		Hidden = H;
	}
}
