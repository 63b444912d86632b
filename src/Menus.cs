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
		if (Hit == null) return;
		SelectedButton = Hit.name;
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
	public virtual string PurchasableItemCost(string ID) { return string.Empty; }
	public virtual void Purchase(string ID) { }
	public virtual void Restore() { }
	public virtual IEnumerator ClaimPrizeHit(bool Claim) { yield break; }

	// Campaign
	public static void GenerateRandom() { UnityEngine.Random.InitState(Environment.TickCount); }

	// Online
	public static bool RealtimeMultiplayer() { return false; }
	public static void GameCenterSend(string Target, string Method, string Value, bool Reliable) { }
	public virtual void LoadingExit(string Text) { }
	public virtual void LoadingMatchTextSet(string Text) { }
	public virtual void GameCenterInviteFriend(int Players) { }
	public virtual IEnumerator GameCenterMatchmakerFoundMatch(string OpponentPrefix) { yield break; }

	// Main-menu extras
	public virtual void ShowLeaderboards() { }
	public virtual void Achievement(string Key, float Percent) { }
	public virtual void Login() { }
	public virtual void FirstAd() { }
	public virtual void MenuReturnAd() { }
	public virtual void RateApp() { }
}
