using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// The menu system: turns taps into MenusClicked, shows and hides controls by name, popups,
/// fades, the keyboard, loading a mode, and the store, game-service and ad calls.
/// </summary>
public class Menus : MonoBehaviour
{
	public static int GameMode = 0;
	public static int LastMode = 0;
	public static int NextMode = 0;
	public static bool IsSim = false;
	public static bool IsTutorial = false;
	public static int TutorialState = 0;
	public static string PopupInstance = string.Empty;
	public static string SelectedButton = string.Empty;
	public static bool FirstOpen = true;
	public static bool GameEnded = false;
	public static string MatchPrefix = string.Empty;
	public static string OpponentName = string.Empty;
	public static float TimeSinceLastPrize = 0;
	public static bool MadePurchase = false;
	public static Dictionary<string, float> Tunes = new Dictionary<string, float>();

	public Game Game;
	public GUITexture Fader;
	public float TimeBetweenPrizes = 4 * 60 * 60;
	// Characters a keyboard entry drops: anything but letters, numbers and spaces.
	public string KeyboardLetNumSpace = "[^A-Za-z0-9 ]";
	public ColorClass[] Colors = {
		new ColorClass("White", Color.white),
		new ColorClass("Black", Color.black),
		new ColorClass("Red", new Color(0.5f, 0.1f, 0.1f, 1)),
		new ColorClass("Green", new Color(0.1f, 0.5f, 0.1f, 1)),
		new ColorClass("Blue", new Color(0.1f, 0.2f, 0.5f, 1)),
		new ColorClass("Yellow", new Color(0.5f, 0.5f, 0.1f, 1)),
		new ColorClass("Orange", new Color(0.5f, 0.3f, 0.1f, 1)),
		new ColorClass("Purple", new Color(0.3f, 0.1f, 0.5f, 1)),
		new ColorClass("Menu", new Color(0.5f, 0.5f, 0.5f, 1))
	};

	public static void TuneAdd(string Name, float Value) { Tunes[Name] = Value; }

	public static AndroidStorefronts AndroidStorefront() { return Settings.Storefront; }

	public virtual void CheckButtons()
	{
		if (!Input.GetMouseButtonDown(0)) return;
		GUIElement Hit = GetComponent<GUILayer>().HitTest(Input.mousePosition);
		// A tap that hits nothing selects nothing.
		SelectedButton = Hit == null ? string.Empty : Hit.name;
		if (Hit == null) return;
		// Any answer closes the popup before MenusClicked reads PopupInstance.
		if (Begins("Popup")) Hid("Popup");
		Game.StartCoroutine("MenusClicked", SelectedButton);
	}

	public virtual bool Begins(string Prefix) { return SelectedButton.StartsWith(Prefix, StringComparison.Ordinal); }

	// The number at the end of the tapped control's name, e.g. 3 for "DungeonButton3".
	public virtual int Trim() { return int.Parse(Regex.Match(SelectedButton, "[0-9]+$").Value); }

	public virtual GameObject Get(string Name) { return GameObject.Find(Name); }

	// A menu is every control whose name begins with its name.
	public virtual void Sho(string Name) { SetActive(Name, true); }
	public virtual void Hid(string Name) { SetActive(Name, false); }
	public virtual void HidRec(string Name)
	{
		foreach (var G in Resources.FindObjectsOfTypeAll<GameObject>()) if (G.name.StartsWith(Name, StringComparison.Ordinal)) HideTree(G.transform);
	}
	void HideTree(Transform T)
	{
		T.gameObject.SetActive(false);
		foreach (Transform C in T) HideTree(C);
	}
	void SetActive(string Name, bool Active)
	{
		Get(Name);
		foreach (var G in Resources.FindObjectsOfTypeAll<GameObject>()) if (G.GetComponent<GUIElement>() != null && G.name.StartsWith(Name, StringComparison.Ordinal)) G.SetActive(Active);
	}

	// Hides every menu and loose control; the screen that comes next shows its own.
	public virtual void RestartMenus()
	{
		foreach (var G in Resources.FindObjectsOfTypeAll<GameObject>()) if (G.GetComponent<GUIElement>() != null && G.transform.parent == null && G != Fader.gameObject) G.SetActive(false);
	}

	public virtual void Popup(string Title, string Text) { Popup(Title, Text, string.Empty); }
	public virtual void Popup(string Title, string Text, string Instance)
	{
		ShowPopup(Title, Text, Instance);
		Get("Popup1").SetActive(true);
	}
	public virtual void Popup2(string Title, string Text, string Instance) { Popup2(Title, Text, Instance, Loc.L("Yes"), Loc.L("No")); }
	public virtual void Popup2(string Title, string Text, string Instance, string First, string Second)
	{
		ShowPopup(Title, Text, Instance);
		Sho("PopupTwo");
		Get("PopupTwo1Text").guiText.text = First;
		Get("PopupTwo2Text").guiText.text = Second;
	}
	void ShowPopup(string Title, string Text, string Instance)
	{
		Hid("Popup");
		PopupInstance = Instance;
		Get("PopupText").guiText.text = Text;
		Get("PopupText").SetActive(true);
		Get("PopupTitle").guiText.text = Title;
		Get("PopupTitle").SetActive(true);
	}

	public virtual IEnumerator LoadGame(int Mode)
	{
		yield return StartCoroutine(Fade(1));
		LastMode = GameMode;
		GameMode = Mode;
		// Loading a mode ends what the last one was running, as loading a level does.
		Game.StopAllCoroutines();
		Game.SetupGame(Mode);
		StartCoroutine(Fade(0));
	}

	// Fades the screen cover to Alpha over a quarter second.
	public virtual IEnumerator Fade(float Alpha)
	{
		Fader.gameObject.SetActive(true);
		var From = Fader.color.a;
		for (var t = 0f; t < 0.25f; t += Time.deltaTime)
		{
			Fader.color = new Color(0, 0, 0, Mathf.Lerp(From, Alpha, t / 0.25f));
			yield return null;
		}
		Fader.color = new Color(0, 0, 0, Alpha);
		if (Alpha == 0) Fader.gameObject.SetActive(false);
	}

	public virtual IEnumerator FadeAudio(AudioSource Source, float Volume, float Duration)
	{
		var From = Source.volume;
		for (var t = 0f; t < Duration; t += Time.deltaTime)
		{
			Source.volume = Mathf.Lerp(From, Volume, t / Duration);
			yield return null;
		}
		Source.volume = Volume;
	}

	public virtual void KeyboardEntry(GUIText Target, int MaxLength, string Drop) { StartCoroutine(Keyboard(Target, MaxLength, Drop)); }
	IEnumerator Keyboard(GUIText Target, int MaxLength, string Drop)
	{
		var K = TouchScreenKeyboard.Open(Target.text);
		while (!K.done) yield return null;
		var Text = Regex.Replace(K.text, Drop, string.Empty);
		Target.text = Text.Length > MaxLength ? Text.Substring(0, MaxLength) : Text;
	}

	// The player's rank.
	public virtual int Level() { return Mathf.Max(1, Saver.GetInt("level")); }

	// Store
	public int PrizeGold = 100;
	// The product whose store id is the edition's bundle id, a dot and ID; one with no Google id
	// keeps its plain id on Google.
	IAP Product(string ID)
	{
		var Google = AndroidStorefront() == AndroidStorefronts.Google && !Settings.IsPro;
		return App.IAPProducts.Find(P => (Google && P.GoogleID != string.Empty ? P.GoogleID : P.iOSID) == App.BundleID + "." + ID);
	}
	// Tier n sells at n dollars less a cent.
	public virtual string PurchasableItemCost(string ID)
	{
		var P = Product(ID);
		return P == null ? string.Empty : "$" + (P.PriceTier - 0.01).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
	}
	// A paid product grants what its description says.
	public virtual void Purchase(string ID)
	{
		var P = Product(ID);
		if (P == null || !Billing.Purchase(App.BundleID + "." + ID, P.Type == PurchaseType.NonConsumable))
		{
			Popup(Loc.L("PurchaseFailed"), Loc.L("PurchaseFailedExplanation"));
			return;
		}
		Own(P);
		// The Diamond Box states no number: 2, the Bag's rate (12 for tier 5) at tier 1.
		if (P.Name == "Diamond Box") Game.AddGems(2);
		foreach (Match M in Regex.Matches(P.Description, "([0-9]+) (Gold|Diamonds|Stamina)"))
		{
			var N = int.Parse(M.Groups[1].Value);
			if (M.Groups[2].Value == "Gold") Game.AddCurrency(N);
			else if (M.Groups[2].Value == "Diamonds") Game.AddGems(N);
			else Game.AddStamina(N);
		}
		MadePurchase = true;
		Game.ShowStore();
		Popup(P.Name, Loc.L("PurchaseDone"));
	}
	// A pack's saved flag: Hat Pack saves HatPack, Gold Doubler saves Doubler.
	void Own(IAP P)
	{
		if (P.Type == PurchaseType.NonConsumable) Saver.Set(P.Name == "Gold Doubler" ? "Doubler" : P.Name.Replace(" ", string.Empty), true);
		Saver.Save();
	}
	public virtual void Restore()
	{
		var IDs = Billing.Restore();
		foreach (var P in App.IAPProducts) if (IDs.Contains(P.iOSID) || IDs.Contains(P.GoogleID)) Own(P);
		Popup(Loc.L("Restore"), Loc.L("Restored") + " " + IDs.Count);
	}
	// The daily prize: gold on its own screen, and the count starts again from now.
	public virtual IEnumerator ClaimPrizeHit(bool Claim)
	{
		Game.AddCurrency(PrizeGold);
		Saver.Set("LastPrize", DateTime.Now);
		Saver.Save();
		TimeSinceLastPrize = 0;
		RestartMenus();
		Sho("Prize");
		Get("PrizeText").guiText.text = PrizeGold + " " + Loc.L("Gold");
		yield break;
	}

	// Campaign
	public static void GenerateRandom() { UnityEngine.Random.InitState(Environment.TickCount); }

	// Online
	public static bool RealtimeMultiplayer() { return GameServices.SignedIn; }
	public static void GameCenterSend(string Target, string Method, string Value, bool Reliable) { GameServices.Send(Target + " " + Method + " " + Value); }
	// The loading screen: its text, the found-games counter and its exit (EXIT, under the Loading group).
	public virtual void LoadingExit(string Text)
	{
		Get("EXIT");
		Get("LoadingMatchText");
		Get("LoadingText").guiText.text = Text;
		Sho("Loading");
	}
	public virtual void LoadingMatchTextSet(string Text) { Get("LoadingMatchText").guiText.text = Text; }
	// Invites friends with the player's team; the services answer with GameCenterMatchmakerFoundMatch.
	public virtual void GameCenterInviteFriend(int Players)
	{
		if (!RealtimeMultiplayer()) { Popup(Loc.L("NotSignedIn"), Loc.L("NotSignedInExplanation")); return; }
		Game.MatchPrefixGenerate();
		GameServices.Invite(Players, MatchPrefix);
	}
	// A real match against the opponent's team (the game services call it); a rematch (no prefix) keeps the last one.
	public virtual IEnumerator GameCenterMatchmakerFoundMatch(string OpponentPrefix)
	{
		if (OpponentPrefix != string.Empty) Game.MatchPrefixOpponent(new UnityScript.Lang.Array(Regex.Split(OpponentPrefix, ",,,")));
		IsSim = false;
		yield return StartCoroutine(LoadGame(2));
	}

	// Main-menu extras
	public virtual void ShowLeaderboards()
	{
		foreach (var B in App.Leaderboards) GameServices.ReportScore(B.ID, Saver.GetInt(B.Key));
		GameServices.ShowLeaderboards();
	}
	public virtual void Achievement(string Key, float Percent)
	{
		foreach (var A in App.Achievements) if (A.Key == Key) GameServices.ReportAchievement(A.ID, Percent);
	}
	public virtual void Login()
	{
		KeyboardEntry(Get("SettingsName").guiText, 16, KeyboardLetNumSpace);
		Game.StartCoroutine("SaveName");
	}
	public virtual void FirstAd() { if (Game.AdsAllowed()) Ads.Request("FirstAd"); }
	public virtual void MenuReturnAd() { if (Game.AdsAllowed()) Ads.Request("MenuReturnAd"); }
	public virtual void RateApp()
	{
		if (AndroidStorefront() == AndroidStorefronts.Google) Application.OpenURL("http://play.google.com/store/apps/details?id=" + App.BundleID);
		else if (AndroidStorefront() == AndroidStorefronts.Amazon) Application.OpenURL("amzn://apps/android?p=" + App.BundleID);
		else Application.OpenURL("https://itunes.apple.com/app/id" + App.AppleID);
	}
}
