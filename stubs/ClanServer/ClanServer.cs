// Stand-in for the game's clan server: an HTTP server on 127.0.0.1 keeping its clans and the
// members' progress in a JSON file, read at start and written after each request.
// The game posts forms to /create (name), /join (code), /members, /progress (stage), /kick (member)
// and /leave, each with the player and the clan id. The answer is the clan as plain lines: its id,
// name and invite code, then "member:stage" per member (the highest stage the member has won).
// An unknown invite code is refused with status 404 and the refusal's text; /leave answers nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public static class ClanServer
{
	class Clan { public int Id; public string Name, Code; public List<string> Members = new(); }
	record Saved(List<Clan> Clans, Dictionary<string, int> Progress);
	static List<Clan> Clans;
	static Dictionary<string, int> Progress;
	static string ClansFile;
	static readonly JsonSerializerOptions Json = new() { IncludeFields = true };
	static readonly Random R = new();

	public static void Start(int Port, string ClansFile)
	{
		ClanServer.ClansFile = ClansFile;
		(Clans, Progress) = File.Exists(ClansFile) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(ClansFile), Json) : new Saved(new(), new());
		var L = new HttpListener();
		L.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		L.Start();
		Task.Run(async () => { while (true) Answer(await L.GetContextAsync()); });
	}

	static void Answer(HttpListenerContext C)
	{
		var F = HttpUtility.ParseQueryString(new StreamReader(C.Request.InputStream).ReadToEnd());
		var P = F["player"];
		var Text = string.Empty;
		lock (Clans)
		{
			var Clan = Clans.Find(c => c.Id.ToString() == F["id"]);
			switch (C.Request.Url.AbsolutePath)
			{
				case "/create":
					string Code;
					do Code = new string(Enumerable.Range(0, 6).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[R.Next(32)]).ToArray());
					while (Clans.Any(c => c.Code == Code));
					Clans.Add(Clan = new Clan { Id = Clans.Count + 1, Name = F["name"], Code = Code });
					Clan.Members.Add(P);
					break;
				case "/join":
					Clan = Clans.Find(c => c.Code == F["code"].ToUpperInvariant());
					if (Clan == null) { C.Response.StatusCode = 404; Text = "No clan has that invite code."; }
					else if (!Clan.Members.Contains(P)) Clan.Members.Add(P);
					break;
				case "/progress": Progress[P] = Math.Max(Progress.GetValueOrDefault(P), int.Parse(F["stage"])); break;
				case "/kick": Clan?.Members.Remove(F["member"]); break;
				case "/leave": Clan?.Members.Remove(P); Clan = null; break;
			}
			File.WriteAllText(ClansFile, JsonSerializer.Serialize(new Saved(Clans, Progress), Json));
			if (Clan != null) Text = Clan.Id + "\n" + Clan.Name + "\n" + Clan.Code + string.Concat(Clan.Members.Select(m => "\n" + m + ":" + Progress.GetValueOrDefault(m)));
		}
		C.Response.OutputStream.Write(Encoding.UTF8.GetBytes(Text));
		C.Response.Close();
	}
}
