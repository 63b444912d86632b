using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public const int kInitialXP = 0;
	public int HomePosition;
	public bool HomeAllowDoorOpen;
	public GameObject HomeMenu;
	public int NumberOfFreeDoors = 4;
	public GameObject[] DoorLocks = new GameObject[6];
	public GameObject[] DoorNumbers = new GameObject[6];
	public GameObject[] Doors = new GameObject[6];
	public GameObject[] DoorHandles = new GameObject[6];
	public GameObject[] DoorHandleShadows = new GameObject[6];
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

	public virtual IEnumerator HomeCounter() { yield break; }
	public virtual bool UsingSaveSlot(int Slot) { return Saver.Get("SlotName" + Slot) != string.Empty; }
	public virtual int SaveSlotsBeingUsed() { return 0; }
	public virtual int GetSet(int Slot) { return Saver.GetInt("SlotSet" + Slot); }
	public virtual int GetHealth(int Slot) { return 0; }
	public virtual int GetAttack(int Slot) { return 0; }
	public virtual int GetDefense(int Slot) { return 0; }
	public virtual int GetSpeed(int Slot) { return 0; }
	public virtual int CalculateOriginalHealth(int Set, int Level) { return 0; }
	public virtual int CalculateOriginalAttack(int Set, int Level) { return 0; }
	public virtual int CalculateOriginalDefense(int Set, int Level) { return 0; }
	public virtual int GetMonsterXP(int Slot) { return Saver.GetInt("SlotXP" + Slot); }
	public virtual int MonsterLevel(int Slot) { return 1; }
	public virtual int MonsterExperienceAtLevel(int Level) { return 0; }
	public virtual float MonsterExperienceProgress(int Slot) { return 0; }
	public virtual int MonsterExperienceToNextLevelFromWhereYouAre(int Slot) { return 0; }
	public virtual Color SetToGUITextureColor(int Set) { return Color.gray; }
	public virtual IEnumerator LevelUpMonster() { yield break; }
	public virtual IEnumerator ChamberExit() { yield break; }
	public virtual IEnumerator ShowChamberExecute() { yield break; }
	public virtual IEnumerator MoveEgg() { yield break; }
	public virtual void ShowEggs(int Set) { }
}
