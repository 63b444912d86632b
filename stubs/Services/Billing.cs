// Stand-in for the app-store billing service: nothing is paid unless a test sets Pays.
using System.Collections.Generic;

public static class Billing
{
	public static bool Pays = false;
	static List<string> Owned = new List<string>();

	// True when the store took the payment; a paid non-consumable stays owned.
	public static bool Purchase(string ID, bool NonConsumable)
	{
		if (Pays && NonConsumable) Owned.Add(ID);
		return Pays;
	}

	// The non-consumables this account has paid for.
	public static List<string> Restore() { return new List<string>(Owned); }
}
