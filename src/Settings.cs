/// <summary>
/// The build's settings: the edition, the GUI scale, the language and the storefront.
/// </summary>
public static class Settings
{
	public static bool IsPro = false;
	public static float Scale = 1;
	public static string Language = "English";
	public static AndroidStorefronts Storefront = AndroidStorefronts.Apple;
	// The clan server (the host starts its stand-in here).
	public static string ClanServerAddress = "127.0.0.1";
	public static int ClanServerPort = 8642;
}
