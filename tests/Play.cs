using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a fresh save folder and runs host commands, as a player would.
public static class Play
{
	public static string Folder;
	public static int CheckPort;

	// The connection check's proxy, set before any request.
	static Play()
	{
		var L = new TcpListener(IPAddress.Loopback, 0);
		L.Start();
		CheckPort = ((IPEndPoint)L.LocalEndpoint).Port;
		L.Stop();
		Host.Check(CheckPort);
	}

	public static Game Start(bool Fresh = true)
	{
		if (Fresh || Folder == null) Folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		return Host.Start(Folder);
	}

	// A second start on a save holding Keys ("key=value" each), at the main menu.
	public static Game AtMenu(params string[] Keys)
	{
		Start();
		foreach (var K in Keys) Saver.Set(K.Split('=')[0], K.Split('=')[1]);
		Saver.Save();
		var G = Start(false);
		Run("tap LogoImage");
		return G;
	}

	public static string Run(params string[] Commands)
	{
		var Output = string.Empty;
		foreach (var C in Commands) Output += Host.Run(C);
		return Output;
	}
}
