/*
 * Holds the camera tuning fields, the currency and stamina tickers and the main-menu objects for
 * Game. Start initializes App and the tune, then starts the menu's load coroutine. Every currency,
 * gem and stamina change goes through Add, which updates the saved count, saves it and redraws
 * both ticker pairs. Spending checks go through Enough, which opens a popup when the balance falls
 * short. StaminaCounter runs without end and tops stamina up one point at a time.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public Menus Menu;
	public Initial Initial;

	// Camera
	public Vector3 CameraTargetDestination;
	public Vector3 CameraTargetLook;
	public Vector3 CameraTargetRotation;
	public Vector3 CameraTargetLast;
	public Transform CameraTarget;
	public Transform CameraTarget2;
	public float CameraTargetRatio;
	public int CameraLookState = 1;
	public float CameraLookFactor = 4;
	public float CameraMoveFactor = 1;
	public float CameraTargetZoom = 60;
	public float CameraVerticalOffset = 2;
	public Vector2 CameraSway;
	public Vector2 CameraSwayUsable;
	public float CameraSwayFactor = 1;
	public float CameraSwaySpeed = 1;
	public Camera CameraTrainingItemHeld;

	// Currencies and stamina
	public float StaminaSeconds = 30;
	public GameObject Ticker;
	public GameObject TickerCurrency;
	public GUIText TickerText;
	public GUIText TickerTextGems;
	public GUIText TickerCurrencyCoins;
	public GUIText TickerCurrencyGems;
	public GUITexture CoinHUD;

	// Main menu
	public bool IsMainMenu;
	public GameObject MainMenu;
	public GUITexture MainBattle;
	public GUIText MainBattleText;
	public GameObject MenuObjects;
	public GameObject LogoControl;
	public AudioSource MenuMusic;
	public AudioSource BattleMusic;
	public AudioClip[] BattleSongs = new AudioClip[4];
	public AudioSource Audio;
	public AudioSource IncrementerSource;
	public AudioClip Door;
	public Transform DoorGun;
	public GameObject DirectionalLight;
	public Vector3 DirectionalLightStartingRotation = new Vector3(50, -30, 0);
	public GameObject TargetSet;
	public GameObject Cave;

	/// <summary>
	/// App.Initialize runs before anything else. The load coroutine is only started here, so Start
	/// returns before loading finishes.
	/// </summary>
	public virtual void Start()
	{
		App.Initialize();
		InitializeTune();
		StartCoroutine(Menu.LoadGame(0));
	}

	// Ratio 1 jumps to the new zoom at once; Update eases the rest of the way.
	public virtual void ZoomCamera(float Zoom, float Ratio)
	{
		CameraTargetZoom = Zoom;
		// Only part of the gap is closed now. For example, a field of view of 60, a Zoom of 40 and
		// a Ratio of 0.25 give 60 + (40 − 60) × 0.25 = 55 this frame.
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, Zoom, Ratio);
	}

	public virtual void AddCurrency(int Amount) { Add("Currency", Amount); }
	public virtual void AddGems(int Amount) { Add("Gems", Amount); }
	public virtual void AddStamina(int Amount) { Add("Stamina", Amount); }
	/// <summary>
	/// Amount can be negative to spend, and the sum is stored as it is. Both ticker pairs are
	/// redrawn from the saved values whichever key changed, so Add(key, 0) only refreshes the
	/// display.
	/// </summary>
	void Add(string Key, int Amount)
	{
		Saver.Set(Key, Saver.GetInt(Key) + Amount);
		Saver.Save();
		TickerText.text = TickerCurrencyCoins.text = Saver.GetInt("Currency").ToString();
		TickerTextGems.text = TickerCurrencyGems.text = Saver.GetInt("Gems").ToString();
	}

	// A check that falls short offers the store (ChanceNotEnough) or a refill (NotEnoughStamina).
	public virtual bool EnoughGold(int Amount) { return Enough("Currency", Amount, "NotEnoughGold", "ChanceNotEnough"); }
	public virtual bool EnoughGems(int Amount) { return Enough("Gems", Amount, "NotEnoughGems", "ChanceNotEnough"); }
	public virtual bool EnoughStamina(int Amount) { return Enough("Stamina", Amount, "NotEnoughStamina", "NotEnoughStamina"); }
	/// <summary>
	/// A balance equal to Amount counts as enough. Text picks the popup title, and Text with
	/// "Explanation" appended picks its body. Instance is handed to Popup2 with the Store and
	/// Cancel labels.
	/// </summary>
	bool Enough(string Key, int Amount, string Text, string Instance)
	{
		if (Saver.GetInt(Key) >= Amount) return true;
		Menu.Popup2(Loc.L(Text), Loc.L(Text + "Explanation"), Instance, Loc.L("Store"), Loc.L("Cancel"));
		return false;
	}

	/// <summary>
	/// At menu level 3 this gives 13.
	/// </summary>
	public virtual int StaminaMax() { return 10 + Menu.Level(); }
	public virtual bool FullStamina() { return Saver.GetInt("Stamina") >= StaminaMax(); }
	/// <summary>
	/// Adds exactly the shortfall: with 5 of 13, it adds 8. A count already at or above the maximum
	/// is left alone.
	/// </summary>
	public virtual void FillStamina() { if (!FullStamina()) AddStamina(StaminaMax() - Saver.GetInt("Stamina")); }

	// One stamina comes back every StaminaSeconds, up to the maximum.
	public virtual IEnumerator StaminaCounter()
	{
		// The first point arrives only after a full interval. With the default 30 seconds,
		// refilling from 0 to 13 takes six and a half minutes.
		while (true)
		{
			yield return new WaitForSeconds(StaminaSeconds);
			if (!FullStamina()) AddStamina(1);
		}
	}

	// Mode 0 shows gold and gems, any other mode gold only.
	public virtual void ShowTicker(int Mode)
	{
		// Adding 0 changes nothing saved; it only redraws the ticker texts.
		Add("Currency", 0);
		TickerCurrency.SetActive(true);
		Menu.Sho("TickerCurrency");
		TickerCurrencyGems.gameObject.SetActive(Mode == 0);
	}

	public virtual void HideTicker()
	{
		TickerCurrency.SetActive(false);
		Ticker.SetActive(false);
	}

	/// <summary>
	/// LogoControl is shown for half a second with the logo image hidden. ShowLogoFast then shows
	/// the image, and this coroutine waits for it to finish.
	/// </summary>
	public virtual IEnumerator ShowLogo()
	{
		IsMainMenu = false;
		Menu.Get(Settings.IsPro ? "LogoImagePro" : "LogoImage").SetActive(false);
		LogoControl.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LogoControl.SetActive(false);
		yield return StartCoroutine("ShowLogoFast");
	}

	public virtual IEnumerator ShowLogoFast()
	{
		IsMainMenu = false;
		Menu.Get(Settings.IsPro ? "LogoImagePro" : "LogoImage").SetActive(true);
		yield break;
	}

	/// <summary>
	/// Brings back the plain Ticker and hides the currency ticker, the reverse of what ShowTicker
	/// does.
	/// </summary>
	public virtual void ReturnToMain()
	{
		IsMainMenu = true;
		Menu.RestartMenus();
		MainMenu.SetActive(true);
		Menu.Sho("Main");
		Ticker.SetActive(true);
		Menu.Sho("Ticker");
		Menu.Hid("TickerCurrency");
		TickerCurrency.SetActive(false);
	}

	/// <summary>
	/// The modulo wraps the index: with 4 songs, Number 6 picks song 2. An empty array throws.
	/// </summary>
	public virtual AudioClip GetSong(AudioClip[] Songs, int Number) { return Songs[Number % Songs.Length]; }
}
