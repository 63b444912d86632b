// Host playing the Unity engine and the player: builds the scene, runs frames, takes commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;

public static class Host {
	static readonly Dictionary<string, string> Groups = new() {
		["Main"] = "MainMenu", ["Home"] = "HomeMenu", ["Train"] = "TrainMenu", ["TrainExtension"] = "TrainExtensions",
		["Inventory"] = "InventoryMenu", ["InventoryExtension"] = "InventoryExtensions", ["Battle"] = "BattleMenu",
		["Crew"] = "CrewMenu", ["CreateCrew"] = "CreateCrewMenu", ["JoinCrew"] = "JoinCrewMenu", ["KickCrew"] = "KickCrewMenu",
		["Stats"] = "StatsMenu", ["Dungeon"] = "Dungeon", ["Unlock"] = "Unlock", ["Ticker"] = "Ticker", ["Team"] = "Team", ["HomeTeam"] = "Team",
		["Happiness"] = "HappinessMenu", ["CompleteChapter"] = "CompleteChapterMenu",
		["EXI"] = "Loading" }; // the loading screen's EXIT (a key places only names longer than itself)
	// Menus that the game shows and hides by name: their controls sit in a group of that name.
	static readonly string[] MenuGroups = { "Store", "Play", "Match", "Eggs", "Chamber", "Share", "SaveShare", "SaveGun", "SaveOrTrash",
		"Slide", "Swap", "Boosts", "PostGame", "GameOver", "Loading", "Friend", "More", "User", "Settings", "Feature", "Prize", "TickerCurrency" };
	static string lastPopup;
	static Dictionary<FieldInfo, object> Statics;

	// Words after the save folder are the build's settings: pro, a storefront (Google, Amazon), signedin.
	public static Game Start(string saveFolder, params string[] words) {
		Scene.Reset();
		var asm = typeof(Game).Assembly;
		// A type initializer runs once a process, so the game's statics are put back as they were first.
		if (Statics == null) {
			Statics = new();
			foreach (var t in asm.GetTypes().Where(t => !t.ContainsGenericParameters)) {
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) if (!f.IsLiteral && !f.IsInitOnly) Statics[f] = f.GetValue(null);
			}
		}
		foreach (var s in Statics) s.Key.SetValue(null, s.Value is ICollection c && c is not Array && c.Count == 0 ? Activator.CreateInstance(s.Value.GetType()) : s.Value);
		foreach (var w in words)
			if (w == "pro") Settings.IsPro = true;
			else if (w == "signedin") GameServices.SignedIn = true;
			else if (Enum.TryParse<AndroidStorefronts>(w, out var f)) Settings.Storefront = f;
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		lastPopup = null;
		GameObject.Placed = g => {
			var k = Groups.Where(p => g.name.StartsWith(p.Key) && g.name != p.Key && g.name != p.Value).OrderBy(p => p.Key.Length).LastOrDefault();
			// A menu named as its group (TickerCurrency) stands on its own.
			if (k.Key == null || MenuGroups.Contains(g.name)) return;
			var m = GameObject.Find(k.Value).transform;
			for (var p = m; p != null; p = p.parent) if (p == g.transform) return;
			g.transform.parent = m;
		};
		foreach (var m in MenuGroups) Groups[m] = m;
		foreach (var g in Groups.Values) GameObject.Find(g);
		var cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>(); cam.AddComponent<GUILayer>(); cam.AddComponent<AudioSource>();
		var cs = new[] { "Menus", "Initial", "Test", "Game" }.Select(asm.GetType).Where(t => t != null).Select(cam.AddComponent).ToList();
		foreach (var c in cs)
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType.Assembly == asm && f.FieldType.IsSubclassOf(typeof(MonoBehaviour)) && f.GetValue(c) == null)
					f.SetValue(c, cam.GetComponent(f.FieldType));
		// The scene holds every control that the game's code names.
		foreach (var n in Names(asm)) GameObject.Find(n);
		Frames(1);
		return cam.GetComponent<Game>();
	}

	// The names in the game's string constants (each ldstr's token).
	static IEnumerable<string> Names(Assembly asm) {
		foreach (var t in asm.GetTypes())
			foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
				var il = m.GetMethodBody()?.GetILAsByteArray() ?? Array.Empty<byte>();
				for (int i = 0; i + 4 < il.Length; i++) {
					if (il[i] != 0x72 || il[i + 4] != 0x70) continue;
					string s;
					try { s = t.Module.ResolveString(BitConverter.ToInt32(il, i + 1)); } catch (ArgumentException) { continue; }
					if (System.Text.RegularExpressions.Regex.IsMatch(s, "^[A-Z][A-Za-z0-9]+$")) yield return s;
				}
			}
	}

	static void Frames(float s) {
		for (int i = (int)Math.Round(s / 0.05f); i > 0; i--) {
			Scene.Step(0.05f);
			var t = GameObject.Find("PopupTitle");
			if (!t.activeInHierarchy) { lastPopup = null; continue; }
			var p = "POPUP " + t.guiText.text + ": " + GameObject.Find("PopupText").guiText.text;
			if (p != lastPopup && p != "POPUP : ") Console.WriteLine(lastPopup = p);
		}
	}

	public static string Run(string line) {
		var o = Console.Out; var w = new StringWriter(); Console.SetOut(w);
		try {
			var i = line.IndexOf(' ');
			var a = i < 0 ? "" : line[(i + 1)..];
			switch (i < 0 ? line : line[..i]) {
				case "tap": Input.Tap(a); Frames(1); break;
				case "type": TouchScreenKeyboard.Type(a); Frames(0.5f); break;
				case "wait" when float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var s): Frames(s); break;
				case "show":
					// A disabled element is hidden.
					var g = Scene.Held(a); var x = g?.GetComponent<GUIText>(); var u = g?.GetComponent<GUITexture>();
					var al = u != null ? u.color.a : x != null ? x.color.a : 1;
					var on = g != null && g.activeInHierarchy && (x ?? (GUIElement)u)?.enabled != false;
					Console.WriteLine($"{a} active={(on ? "true" : "false")} text=\"{x?.text}\" alpha={al.ToString("0.##", CultureInfo.InvariantCulture)}");
					break;
				case "saved": Console.WriteLine(a + "=" + Saver.Get(a)); break;
				default: Console.WriteLine("?"); break;
			}
		} finally { Console.SetOut(o); }
		return w.ToString();
	}

	public static TcpListener Checker;
	// Every request but loopback ones goes through a proxy on this machine that answers 200 (FakeFindMatch's connection check).
	public static void Check(int Port) {
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Port, true);
		(Checker = new(IPAddress.Loopback, Port)).Start();
		Task.Run(async () => { while (true) using (var c = await Checker.AcceptTcpClientAsync()) { var s = c.GetStream(); s.Read(new byte[4096]); s.Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"u8); } });
	}

	public static int Main(string[] args) {
		if (args.Length < 1) { Console.Error.WriteLine("usage: Host SAVE_FOLDER [pro] [Google|Amazon] [signedin]"); return 2; }
		// The clan server's stand-in, unless something already listens on its port; every run here shares its file.
		try { ClanServer.Start(Settings.ClanServerPort, Path.Combine(Path.GetTempPath(), "clan-server.json")); } catch (HttpListenerException) { }
		try { Check(Settings.ClanServerPort + 1); } catch (SocketException) { }
		Start(args[0], args[1..]);
		Console.WriteLine("ready");
		for (string l; (l = Console.ReadLine()) != null;) if (l.Trim() != "") Console.Write(Run(l.Trim()));
		// The engine saves PlayerPrefs when the game quits.
		PlayerPrefs.Save();
		return 0;
	}
}
