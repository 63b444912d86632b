using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a fresh save folder and runs host commands, as a player would.
public static class Play
{
	public static string Folder;

	public static Game Start(bool Fresh = true)
	{
		if (Fresh || Folder == null) Folder = Path.Combine(Path.GetTempPath(), "mc-tests", Guid.NewGuid().ToString("N"));
		return Host.Start(Folder);
	}

	public static string Run(params string[] Commands)
	{
		var Output = string.Empty;
		foreach (var C in Commands) Output += Host.Run(C);
		return Output;
	}
}
