/*
 * Tests clan creation, joining, kicking, leaving and stage gating by driving the host with player
 * commands against a ClanServer on a local port, with clans kept in a JSON file under the temp
 * folder. StartServer picks a free port and starts the server there. Open writes a new save and
 * hands it to Reopen, which restarts the host on a given folder, points Settings.ClanServerPort at
 * the current Port and walks to the clan screen, keeping that screen's output in Shown. Tests
 * switch players by keeping each save folder and reopening it.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Clans, against the clan server's stand-in on a free local port.
public class CrewTests
{
	/// <summary>
	/// A fresh file name for each run, so clans from earlier runs are never read, while a server
	/// restarted on the same file sees the clans already made.
	/// </summary>
	static readonly string File = Path.Combine(Path.GetTempPath(), "game-tests", System.Guid.NewGuid() + ".json");
	/// <summary>
	/// Runs once, when the class is first used; CreateAndJoinByCode later replaces it with a second
	/// server's port.
	/// </summary>
	static int Port = StartServer();
	static string Shown;
	static int StartServer()
	{
		// Port 0 lets the system choose a free port; the listener is stopped at once so ClanServer
		// can bind that port itself.
		var L = new TcpListener(IPAddress.Loopback, 0);
		L.Start();
		var P = ((IPEndPoint)L.LocalEndpoint).Port;
		L.Stop();
		// The file's folder must exist before the server writes clans to it.
		Directory.CreateDirectory(Path.GetDirectoryName(File));
		ClanServer.Start(P, File);
		return P;
	}

	// A new save of that rank with a one-monster team, on the clan screen.
	static Game Open(string Player, int Level = 3)
	{
		Play.Start();
		Saver.Set("TeamMembers", "0");
		Saver.Set("SlotName0", "Rex");
		Saver.Set("Stamina", 10);
		Saver.Set("level", Level);
		Saver.Set("PlayerName", Player);
		// Saved before Reopen so the second start reads the rank, team and name written above.
		Saver.Save();
		return Reopen(Play.Folder);
	}

	static Game Reopen(string Folder)
	{
		Play.Folder = Folder;
		var G = Play.Start(false);
		// Set after the host starts and before any tap, so the clan screen talks to the server on
		// the current Port.
		Settings.ClanServerPort = Port;
		Play.Run("tap LogoImage", "tap MainBattle");
		G.Menu.Sho("Play");
		// Kept so a test can check what opening the clan screen showed, such as the rank popup in
		// RankMembersAndProgressGateStages.
		Shown = Play.Run("tap PlayCrew");
		return G;
	}

	static string Create(string Name) { return Play.Run("tap CrewCreate", "tap CreateCrewNameBox", "type " + Name, "tap CreateCrewSubmit"); }
	/// <summary>
	/// The name box and error are shown last, so one call both joins and returns what the join
	/// screen then holds.
	/// </summary>
	static string Join(string Code) { return Play.Run("tap CrewJoin", "tap JoinCrewNameBox", "type " + Code, "tap JoinCrewSubmit", "show JoinCrewName", "show JoinCrewError"); }

	[Fact]
	public void CreateAndJoinByCode()
	{
		Open("Ann");
		// "abc" has three characters, one short of the minimum, so no clan is made.
		Assert.Contains("Use at least 4 characters.", Create("abc") + Play.Run("show CreateCrewError"));
		// The name box keeps 20 characters: "Night Owls of the No" is exactly the first 20 of the
		// typed text.
		Assert.Contains("text=\"Night Owls of the No\"", Play.Run("tap CreateCrewNameBox", "type Night Owls of the Northern Hills!", "show CreateCrewName"));
		Create("Night Owls");
		var Ann = Play.Folder;
		var Code = Saver.Get("CrewInviteCode");
		Assert.True(Saver.Get("CrewName") == "Night Owls" && Saver.GetInt("CrewID") > 0 && Code.Length == 6);
		// A clan of one is refused play; at least 2 members are needed.
		Assert.Contains("POPUP Not Enough Members: You must have at least 2", Play.Run("tap CrewPlay"));
		// A later run's server reads the clans from the file.
		Port = StartServer();

		Open("Bob");
		Assert.Contains("Use at least 4 characters.", Join("abc"));
		// The 12-character code is cut to 10 in the box, and that cut code matches no clan.
		Assert.Contains("text=\"WRONG1WRON\"", Join("WRONG1WRONG1"));
		Assert.Contains("No clan has that invite code.", Play.Run("show JoinCrewError"));
		// A lower-case code still joins, so codes are matched without regard to case.
		Join(Code.ToLower());
		Assert.Contains("text=\"Ann: 0\nBob: 0\"", Play.Run("show CrewList"));
		Reopen(Ann);
		// Ann's save, reopened, shows Bob as a member, so the list comes from the server.
		Assert.Contains("text=\"Ann: 0\nBob: 0\"", Play.Run("show CrewList"));
	}

	[Fact]
	public void KickAndLeave()
	{
		Open("Cal");
		Create("Kickers");
		var Cal = Play.Folder;
		var Code = Saver.Get("CrewInviteCode");
		Open("Dee");
		Join(Code);
		var Dee = Play.Folder;
		Reopen(Cal);
		// The kick list holds only Dee at index 0, so the second button is blank and the owner
		// cannot be kicked.
		Assert.Contains("text=\"\"", Play.Run("tap CrewKick", "show KickCrewButtonText1"));
		Assert.Contains("text=\"Cal: 0\"", Play.Run("tap KickCrewButtonText0", "show CrewList"));
		Reopen(Dee);
		// The kicked player's save drops its clan on the next open and offers Join again.
		Assert.Equal(0, Saver.GetInt("CrewID"));
		Assert.Contains("active=true", Play.Run("show CrewJoin"));
		Reopen(Cal);
		// Leaving is confirmed through the two-button popup and clears the saved invite code.
		Assert.Contains("CrewInviteCode=\n", Play.Run("tap CrewLeave", "tap PopupTwo1", "saved CrewInviteCode"));
		Assert.Contains("active=true", Play.Run("show CrewCreate"));
	}

	[Fact]
	public void RankMembersAndProgressGateStages()
	{
		// Rank 2 is below the rank 3 that Open gives by default, so the clan menu stays hidden.
		Open("Eve", 2);
		Assert.Contains("POPUP Insufficient Rank", Shown);
		Assert.Contains("active=false", Play.Run("show CrewMenu"));
		Open("Fay");
		Create("Stagers");
		var Fay = Play.Folder;
		var Code = Saver.Get("CrewInviteCode");
		var G = Open("Gus");
		Join(Code);
		// At the first stage the left arrow is dimmed to 0.2.
		Assert.Contains("alpha=0.2", Play.Run("show CrewArrowLeft"));
		G.StartCoroutine(G.RecordCrewProgress());
		// Only Gus has recorded progress, so the clan's lowest progress is still 0 and the next
		// stage is refused.
		Assert.Contains("Leave no one behind", Play.Run("wait 1", "tap CrewArrowRight"));
		G = Reopen(Fay);
		G.StartCoroutine(G.RecordCrewProgress());
		Play.Run("wait 1");
		// Once both members have recorded, the lowest progress rises to 1 and stage 2 opens.
		Assert.Equal(1, G.LowestCrewProgress());
		Assert.Contains("text=\"Stage 2\" alpha=1\nCrewArrowLeft active=true text=\"\" alpha=0.5", Play.Run("tap CrewArrowRight", "show CrewStage", "show CrewArrowLeft"));
		Assert.Contains("at least 3 members", Play.Run("tap CrewPlay"));
		// Stage 9 needs 6 members, against 3 for stage 2.
		Assert.Equal(6, G.MembersRequiredForStage(9));
	}
}
