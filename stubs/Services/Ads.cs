// Stand-in for the ad network: records each ad request and prints it; shows nothing.
using System;
using System.Collections.Generic;

public static class Ads
{
	public static List<string> Requests = new List<string>();

	public static void Request(string Placement)
	{
		Requests.Add(Placement);
		Console.WriteLine("AD " + Placement);
	}
}
