using UnityEngine;
using System;
using System.Collections;
using System.Linq;

public partial class Game : MonoBehaviour
{
	public bool IsCrew;
	public int CurrentStage = 1;
	public int MonstersInCrewDungeon = 5;
	public bool AllowServerContact;
	public bool AllowCrewCheck;
	public bool CurrentlyContactingServer;
	public GameObject CrewMenu;
	public GUITexture CrewArrowLeft;
	public GUITexture CrewArrowRight;
	public GUIText CrewTitle;
	public GUIText CrewList;
	public GUIText CrewStage;
	public GameObject CreateCrewMenu;
	public GUIText CreateCrewName;
	public GUIText CreateCrewError;
	public GameObject JoinCrewMenu;
	public GUIText JoinCrewName;
	public GUIText JoinCrewError;
	public GameObject KickCrewMenu;
	public GUIText[] KickCrewButtonTexts = new GUIText[5];

	// Clan play: set here, so CrewPlay's descent builds the clan cave. Campaign play clears it.
	public virtual IEnumerator ShowCrew(int Stage)
	{
		CurrentStage = Stage;
		IsCrew = true;
		MonstersInCrewDungeon = Math.Min(2 + Stage, 8);
		CrewMenu.SetActive(true);
		var In = Saver.GetInt("CrewID") != 0;
		if (In) yield return StartCoroutine(CrewContact("members", "stage", "", null));
		// Kicked out: the clan no longer lists the player.
		if (In && !CrewNames().Contains(CrewPlayer()))
		{
			foreach (var K in new[] { "CrewName", "CrewMembers", "CrewInviteCode" }) Saver.Set(K, string.Empty);
			Saver.Set("CrewID", 0);
			Saver.Save();
			In = false;
		}
		foreach (var N in new[] { "CrewCreate", "CrewJoin" }) Menu.Get(N).SetActive(!In);
		foreach (var N in new[] { "CrewPlay", "CrewInvite", "CrewLeave", "CrewKick", "CrewArrowLeft", "CrewArrowRight", "CrewTitle", "CrewList", "CrewStage" }) Menu.Get(N).SetActive(In);
		CrewTitle.text = Saver.Get("CrewName");
		CrewList.text = Saver.Get("CrewMembers").Replace(":", ": ");
		CrewStage.text = DungeonNames[CurrentDungeon].text = Loc.L("Stage") + " " + Stage;
		CrewArrowLeft.color = new Color(0.5f, 0.5f, 0.5f, Stage > 1 ? 0.5f : 0.2f);
		CrewArrowRight.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public virtual IEnumerator CreateCrew() { return CrewEnter("create", "name", CreateCrewName, CreateCrewError, CreateCrewMenu); }
	public virtual IEnumerator JoinCrew() { return CrewEnter("join", "code", JoinCrewName, JoinCrewError, JoinCrewMenu); }
	IEnumerator CrewEnter(string Action, string Key, GUIText Box, GUIText Error, GameObject Dialog)
	{
		yield return StartCoroutine(CrewContact(Action, Key, Box.text, Error));
		if (Saver.GetInt("CrewID") == 0) yield break;
		Dialog.SetActive(false);
		yield return StartCoroutine(ShowCrew(1));
	}

	public virtual IEnumerator KickCrew(string Member)
	{
		yield return StartCoroutine(CrewContact("kick", "member", Member, null));
		yield return StartCoroutine(ShowCrew(CurrentStage));
	}

	// One row per other member; an empty row is unused.
	public virtual void ShowKickCrew()
	{
		var Others = CrewNames().Where(N => N != CrewPlayer()).ToArray();
		for (int i = 0; i < KickCrewButtonTexts.Length; i++) KickCrewButtonTexts[i].text = i < Others.Length ? Others[i] : string.Empty;
		KickCrewMenu.SetActive(true);
	}

	// The LeaveClan answer clears the saved clan after this.
	public virtual void LeaveCrew() { StartCoroutine(CrewContact("leave", "stage", "", null)); }
	public virtual int OtherCrewMembers() { return CrewNames().Count(N => N != CrewPlayer()); }
	// The lowest stage that every member has completed.
	public virtual int LowestCrewProgress() { return CrewLines().Select(M => int.Parse(M.Substring(M.LastIndexOf(':') + 1))).DefaultIfEmpty().Min(); }
	public virtual int MembersRequiredForStage(int Stage) { return Math.Min(1 + Stage, 6); }
	// Records a won clan stage on the server.
	public virtual IEnumerator RecordCrewProgress() { return CrewContact("progress", "stage", CurrentStage.ToString(), null); }

	// Saved CrewMembers: a "name:stage" line per member.
	string[] CrewLines() { return Saver.Get("CrewMembers").Split('\n', StringSplitOptions.RemoveEmptyEntries); }
	string[] CrewNames() { return CrewLines().Select(M => M.Substring(0, M.LastIndexOf(':'))).ToArray(); }

	// The player's name on the clan server: the player's name or friend code, else one made once.
	string CrewPlayer()
	{
		if (Saver.Get("CrewPlayer") == string.Empty)
		{
			var Name = Saver.Get("PlayerName") != string.Empty ? Saver.Get("PlayerName") : Saver.Get("code");
			Saver.Set("CrewPlayer", Name != string.Empty ? Name : "Player" + Guid.NewGuid().ToString("N").Substring(0, 6));
			Saver.Save();
		}
		return Saver.Get("CrewPlayer");
	}

	// Posts an action to the clan server. Its answer is the clan (id, name, invite code, then the
	// members), which is saved; a refusal goes to Error.
	IEnumerator CrewContact(string Action, string Key, string Value, GUIText Error)
	{
		if (!AllowServerContact || !AllowCrewCheck || CurrentlyContactingServer) yield break;
		CurrentlyContactingServer = true;
		var Form = new WWWForm();
		Form.AddField("player", CrewPlayer());
		Form.AddField("id", Saver.GetInt("CrewID"));
		Form.AddField(Key, Value);
		var W = new WWW("http://" + Settings.ClanServerAddress + ":" + Settings.ClanServerPort + "/" + Action, Form);
		yield return W;
		CurrentlyContactingServer = false;
		if (W.error != null && Error != null) Error.text = W.text != string.Empty ? W.text : Loc.L("TryLater");
		var A = W.text.Split('\n');
		if (W.error != null || A.Length < 3) yield break;
		Saver.Set("CrewID", int.Parse(A[0]));
		Saver.Set("CrewName", A[1]);
		Saver.Set("CrewInviteCode", A[2]);
		Saver.Set("CrewMembers", string.Join("\n", A.Skip(3)));
		Saver.Save();
	}
}
