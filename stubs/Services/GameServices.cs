// Stand-in for the platform's game services: leaderboards, achievements, real-time matches and
// invites. Signed in only when told so (SignedIn, the host's signedin word); it records the scores,
// achievements, messages and invites that the game reports and prints them. No match is ever found.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GameServices
{
	public static bool SignedIn;
	public static Dictionary<string, long> Scores = new Dictionary<string, long>();
	public static Dictionary<string, float> Achievements = new Dictionary<string, float>();
	public static List<string> Sent = new List<string>();
	public static List<string> Invites = new List<string>();

	public static void ReportScore(string ID, long Score) { Scores[ID] = Score; }
	public static void ShowLeaderboards() { Console.WriteLine("LEADERBOARDS " + string.Join(" ", Scores.Select(S => S.Key + "=" + S.Value))); }
	public static void ReportAchievement(string ID, float Percent)
	{
		Achievements[ID] = Percent;
		Console.WriteLine("ACHIEVEMENT " + ID + "=" + Percent);
	}
	public static void Send(string Message)
	{
		Sent.Add(Message);
		Console.WriteLine("SEND " + Message);
	}
	public static void Invite(int Players, string Prefix)
	{
		Invites.Add(Players + " " + Prefix);
		Console.WriteLine("INVITE " + Players + " " + Prefix);
	}
}
