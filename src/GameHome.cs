/*
 * Runs the home screen, a row of nine doors with one save slot each, and the chamber behind each
 * door. HomeCounter redraws the current door's lock and the arrows every frame and answers taps.
 * Monster stats come from the slot's saved set, XP and upgrades. Entering a chamber,
 * ShowChamberExecute reads the slot's saved flags (PlacedEgg, then SlotName, then EggHatched) to
 * choose between the egg shop, the build, the hatch countdown and the hatched monster. ChamberExit
 * waits for EnteringChamber to clear before it closes the door and gives control back to
 * HomeCounter.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public const int kInitialXP = 0;
	public int HomePosition;
	public bool HomeAllowDoorOpen;
	public GameObject HomeMenu;
	/// <summary>
	/// Doors below this index are locked only by rank. From this index on, each door needs its
	/// saved UnlockDoor flag.
	/// </summary>
	public int NumberOfFreeDoors = 4;
	// The free doors and one for each SaveSlot unlock: 4 + 5 homes.
	public GameObject[] DoorLocks = new GameObject[9];
	/// <summary>
	/// These door arrays are all indexed by HomePosition, from 0 to 8.
	/// </summary>
	public GameObject[] DoorNumbers = new GameObject[9];
	public GameObject[] Doors = new GameObject[9];
	public GameObject[] DoorHandles = new GameObject[9];
	public GameObject[] DoorHandleShadows = new GameObject[9];
	public AudioSource DoorSource;
	public AudioClip DoorOpen;

	public GameObject StatsMenu;
	public GUIText StatsName;
	public GUIText StatsLevel;
	public GUIText StatsLevelUpCost;
	public GUITexture StatsLevelFill;
	public GUITexture StatsLevelUp;
	public GUIText StatsHealth;
	public GUIText StatsAttack;
	public GUIText StatsDefense;
	public GUITexture StatsIcon;
	public GUITexture StatsBox;
	public GUITexture StatsHappinessIcon;
	public GUITexture StatsHappinessFill;
	public Texture[] SetsIcons = new Texture[6];
	public Texture[] HappinessIcons = new Texture[3];
	public Color[] HappinessColors = { new Color(0.5f, 0.1f, 0.1f, 0.5f), new Color(0.5f, 0.5f, 0.1f, 0.5f), new Color(0.1f, 0.5f, 0.1f, 0.5f) };

	public int TeamSize = 3;
	public GameObject Team;
	public GUITexture TeamBox;
	public GUIText TeamText;
	public GUITexture TeamCheck;

	public GameObject Chamber;
	public bool EnteringChamber;
	public bool AllowPoopCreation;
	public Transform Egg;
	public Texture[] EggTextures = new Texture[6];
	public GUIText EggText;
	public float EggHatchTime = 60;
	public float ChamberEggAdvance;
	public GameObject EggsBox;
	public GUIText EggsCost;
	public Transform[] Creations = new Transform[2];
	public GameObject[] CreationHolders = new GameObject[2];
	public GameObject[] CreationShadows = new GameObject[2];
	public AudioSource CashRegisterSource;
	public AudioClip Angels;

	// The home screen's loop: keeps the locks and arrows up to date and answers the home's own taps.
	public virtual IEnumerator HomeCounter()
	{
		// The egg advance is reset each time the loop starts.
		ChamberEggAdvance = 0;
		while (true)
		{
			// Only the current door's lock and number are refreshed; other doors keep whatever was
			// last set.
			var Locked = DoorLocked(HomePosition);
			DoorLocks[HomePosition].SetActive(Locked);
			DoorNumbers[HomePosition].SetActive(!Locked);
			Menu.Get("HomeArrowLeft").SetActive(HomePosition > 0);
			Menu.Get("HomeArrowRight").SetActive(HomePosition < Doors.Length - 1);
			// Taps are ignored while HomeAllowDoorOpen is false. It is cleared before ChamberEnter
			// starts, so a second tap cannot start it twice; ChamberExit sets it back.
			if (Input.GetMouseButtonDown(0) && HomeAllowDoorOpen)
			{
				var B = Menus.SelectedButton;
				if (B == "HomeArrowLeft") StartCoroutine(MoveToHome(HomePosition - 1));
				else if (B == "HomeArrowRight") StartCoroutine(MoveToHome(HomePosition + 1));
				else if (B == "HomeDoor")
				{
					// A locked paid door opens a gem unlock (currency 1). Door 4 maps to SaveSlot1
					// and door 8 to SaveSlot5.
					if (!Locked)
					{
						HomeAllowDoorOpen = false;
						StartCoroutine(ChamberEnter());
					}
					else if (HomePosition >= NumberOfFreeDoors) ShowUnlock("UnlockDoor" + HomePosition, "SaveSlot" + (HomePosition - NumberOfFreeDoors + 1), 1);
					else Menu.Popup(Loc.L("Insufficient Rank"), Loc.L("DoorRankExplanation"));
				}
			}
			yield return null;
		}
	}

	// As ShowHome: doors past the free ones need their saved unlock, door 3 needs rank 8.
	public virtual bool DoorLocked(int Door)
	{
		// Door 5, for example, stays locked until UnlockDoor5 is true.
		if (Door >= NumberOfFreeDoors) return !Saver.GetBoolean("UnlockDoor" + Door);
		// Doors 0 to 2 are never locked, and door 3 opens at menu level 8.
		return Door == 3 && Menu.Level() < 8;
	}

	/// <summary>
	/// A slot counts as used once it has a saved name.
	/// </summary>
	public virtual bool UsingSaveSlot(int Slot) { return Saver.Get("SlotName" + Slot) != string.Empty; }
	public virtual int SaveSlotsBeingUsed()
	{
		var Used = 0;
		for (var i = 0; i < Doors.Length; i++) if (UsingSaveSlot(i)) Used++;
		return Used;
	}
	public virtual int GetSet(int Slot) { return Saver.GetInt("SlotSet" + Slot); }

	// Later sets are dearer and stronger; every level adds a step.
	public virtual int CalculateOriginalHealth(int Set, int Level) { return 100 + 10 * Set + 20 * (Level - 1); }
	public virtual int CalculateOriginalAttack(int Set, int Level) { return 20 + 2 * Set + 4 * (Level - 1); }
	public virtual int CalculateOriginalDefense(int Set, int Level) { return 10 + 2 * Set + 3 * (Level - 1); }
	/// <summary>
	/// Health takes no upgrade, unlike attack and defense. Set 2 at level 3 gives 100 + 20 + 40 =
	/// 160.
	/// </summary>
	public virtual int GetHealth(int Slot) { return CalculateOriginalHealth(GetSet(Slot), MonsterLevel(Slot)); }
	/// <summary>
	/// Set 2 at level 3 gives 20 + 4 + 8 = 32 before the saved upgrade is added.
	/// </summary>
	public virtual int GetAttack(int Slot) { return CalculateOriginalAttack(GetSet(Slot), MonsterLevel(Slot)) + Saver.GetInt("SlotAttackUpgrade" + Slot); }
	public virtual int GetDefense(int Slot) { return CalculateOriginalDefense(GetSet(Slot), MonsterLevel(Slot)) + Saver.GetInt("SlotDefenseUpgrade" + Slot); }
	/// <summary>
	/// Speed depends on the set alone, not on level.
	/// </summary>
	public virtual int GetSpeed(int Slot) { return 5 + GetSet(Slot); }

	public virtual int GetMonsterXP(int Slot) { return Saver.GetInt("SlotXP" + Slot); }
	public virtual int MonsterLevel(int Slot)
	{
		// Counts up levels while the XP reaches the next threshold. With 350 XP, level 2 (100) and
		// level 3 (300) are reached but level 4 (600) is not, so the result is 3. There is no
		// level cap.
		var Level = 1;
		while (GetMonsterXP(Slot) >= MonsterExperienceAtLevel(Level + 1)) Level++;
		return Level;
	}
	// Level 1 at 0 XP, each level 100 XP more than the last: 100, 300, 600...
	public virtual int MonsterExperienceAtLevel(int Level) { return 50 * Level * (Level - 1); }
	public virtual float MonsterExperienceProgress(int Slot)
	{
		// With 350 XP at level 3: (350 − 300) / (600 − 300) ≈ 0.17.
		var From = MonsterExperienceAtLevel(MonsterLevel(Slot));
		return (GetMonsterXP(Slot) - From) * 1f / (MonsterExperienceAtLevel(MonsterLevel(Slot) + 1) - From);
	}
	/// <summary>
	/// With 350 XP: 600 − 350 = 250.
	/// </summary>
	public virtual int MonsterExperienceToNextLevelFromWhereYouAre(int Slot) { return MonsterExperienceAtLevel(MonsterLevel(Slot) + 1) - GetMonsterXP(Slot); }

	// Sets 0..5 take the menu's colours Red..Purple.
	public virtual Color SetToGUITextureColor(int Set)
	{
		// The set index is offset by 2 into Menu.Colors, and alpha is forced to 0.5 for the
		// GUITexture tint.
		var C = Menu.Colors[Set + 2].Col;
		C.a = 0.5f;
		return C;
	}

	// MenusClicked has charged the cost already.
	public virtual IEnumerator LevelUpMonster()
	{
		// XP is set to exactly the next threshold, so the level rises by one and progress restarts
		// at 0. With 350 XP, this sets 600 and level 4.
		Saver.Set("SlotXP" + HomePosition, MonsterExperienceAtLevel(MonsterLevel(HomePosition) + 1));
		Saver.Save();
		CashRegisterSource.PlayOneShot(Angels, 0.85f);
		ShowHome();
		yield break;
	}

	/// <summary>
	/// Waiting keeps the exit from running over an entry still in progress.
	/// </summary>
	public virtual IEnumerator ChamberExit()
	{
		while (EnteringChamber) yield return null;
		// StopCoroutine with a name stops only coroutines that were started with the string
		// overload.
		StopCoroutine("ShowChamberExecute");
		StopCoroutine("MoveEgg");
		Egg.gameObject.SetActive(false);
		DestroyCreation(0);
		Menu.RestartMenus();
		CameraTargetDestination = HomeLocation();
		CameraLookAngle(new Vector3(1.5f, 0, 0));
		var Door = Doors[HomePosition].transform;
		var Rot = Door.eulerAngles.y;
		// The door eases toward 0 degrees at a rate of 5 per second, scaled by frame time. The
		// loop ends under 1 degree, and the door is snapped to zero after it.
		while (Rot > 1)
		{
			Rot = Mathf.Lerp(Rot, 0, Time.deltaTime * 5);
			Door.eulerAngles = new Vector3(0, Rot, 0);
			yield return null;
		}
		Door.eulerAngles = Vector3.zero;
		DoorHandles[HomePosition].transform.localEulerAngles = Vector3.zero;
		DoorHandleShadows[HomePosition].transform.localEulerAngles = Vector3.zero;
		ShowHome();
		ShowTicker(0);
		HomeAllowDoorOpen = true;
	}

	// By the slot's state: the egg sets, the egg counting down to its hatch, or the monster.
	public virtual IEnumerator ShowChamberExecute()
	{
		// The slot is captured once, so later changes to HomePosition don't affect this coroutine.
		var Slot = HomePosition;
		Menu.RestartMenus();
		ShowTicker(0);
		CameraTargetDestination = ChamberLocation();
		EggsBox.SetActive(false);
		// With no egg placed, the egg shop is shown and nothing else happens.
		if (!Saver.GetBoolean("PlacedEgg" + Slot))
		{
			Menu.Sho("Eggs");
			yield break;
		}
		// A paid egg whose monster was never named goes back to the build.
		if (!UsingSaveSlot(Slot))
		{
			StartCoroutine(MoveToBuild());
			yield break;
		}
		if (!Saver.GetBoolean("EggHatched" + Slot))
		{
			ActivateEgg();
			CameraLookAt(Egg);
			EggText.gameObject.SetActive(true);
			Menu.Hid("Chamber");
			Chamber.SetActive(true);
			Menu.Sho("ChamberBack");
			// Polls every frame until UpdateEggHatchTime writes exactly "0:00"; hatching depends
			// on that text.
			for (UpdateEggHatchTime(); EggText.text != "0:00"; UpdateEggHatchTime()) yield return null;
			ChamberEggAdvance = 0;
			Saver.Set("EggHatched" + Slot, true);
			// The monster joins the team only if there is room and it is not already a member.
			if (NumberInTeam() < TeamSize && !InTeam(Slot)) AddToTeam(Slot);
			Saver.Save();
			StopCoroutine("MoveEgg");
			Egg.gameObject.SetActive(false);
			EggText.gameObject.SetActive(false);
			CashRegisterSource.PlayOneShot(Angels, 0.85f);
		}
		// Creation 0 holds the chamber's monster, built from the slot's saved data.
		CreateCreation(0, Saver.Get("SlotData" + Slot));
		CameraLookAt(Creations[0]);
		AllowPoopCreation = true;
		Menu.Sho("Chamber");
		if (Menus.AndroidStorefront() == AndroidStorefronts.Amazon) Menu.Hid("ChamberShare");
		Menu.Sho("ChamberHatched");
	}

	public virtual IEnumerator MoveEgg()
	{
		for (var t = 0f; ; t += Time.deltaTime)
		{
			// Rocks ±10 degrees with a period of about 2.1 seconds. The loop never ends, so it
			// must be stopped by name.
			Egg.localEulerAngles = new Vector3(0, 0, Mathf.Sin(t * 3) * 10);
			yield return null;
		}
	}

	// Set 0 is free; Set1..Set5 must be unlocked in gold first. An egg costs 10 gold a set number.
	public virtual void ShowEggs(int Set)
	{
		// A locked paid set opens a gold unlock (currency 0) for the entry named "Set" plus the
		// number.
		if (Set > 0 && !Saver.GetBoolean("UnlockSet" + Set))
		{
			EggsBox.SetActive(false);
			ShowUnlock("UnlockSet" + Set, "Set" + Set, 0);
			return;
		}
		// The set is saved to the slot before any egg is bought.
		Saver.Set("SlotSet" + HomePosition, Set);
		EggsBox.SetActive(true);
		// The label is negative: set 2 shows "-30".
		EggsCost.text = (-10 * (Set + 1)).ToString();
	}
}
