using UnityEngine;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public GameObject Dungeon;
	public GUITexture[] DungeonButtons = new GUITexture[5];
	public GUIText[] DungeonNames = new GUIText[5];
	public GUIText[] DungeonStaminas = new GUIText[5];
	public GUITexture DungeonArrowLeft;
	public GUITexture DungeonArrowRight;
	public Color DungeonColor = Color.white;
	public Texture[] DungeonTextures = new Texture[3];
	public int DungeonTextureIndex;
	public int CurrentChapter = 1;
	public int CurrentDungeon;
	public int CurrentEnemy;
	public GameObject CompleteChapterMenu;
	public bool WonLastGame;
	public int MonsterToLevelUp = -1;
	public int MidTutorial;
	// Minion names, a list per set (sets split by "~").
	public string MinionNameSet = "Cinder,Scorch,Ember~Drip,Splash,Brine~Pebble,Grit,Boulder~Gust,Whirl,Zephyr~Sprout,Thorn,Bramble~Spark,Jolt,Volt";
	public int MonsterDataNumberToAttemptReplace = 10;
	// A dungeon's name is its chapter's word and its own; chapters past the list repeat it.
	public string[] ChapterWords = { "Mossy", "Frozen", "Burning", "Sunken", "Shadow", "Crystal" };
	public string[] DungeonWords = { "Burrow", "Grotto", "Cavern", "Depths", "Lair" };

	// Period 1: 0 at whole numbers, 1 halfway between.
	public static float TriangleWave(float X) { return 1 - Mathf.Abs(1 - 2 * Mathf.Repeat(X, 1)); }

	public virtual void ShowPlay() { Menu.Sho("Play"); }

	// Saved "CampaignProgress" counts the dungeons cleared in order; the next one is open.
	public virtual void ShowDungeon(int Chapter)
	{
		CurrentChapter = Chapter;
		IsCrew = false;
		var Progress = Saver.GetInt("CampaignProgress");
		Dungeon.SetActive(true);
		Menu.Sho("Dungeon");
		for (var i = 0; i < 5; i++)
		{
			DungeonNames[i].text = ChapterWords[(Chapter - 1) % ChapterWords.Length] + " " + DungeonWords[i];
			DungeonStaminas[i].text = (Chapter + i / 2).ToString();
			DungeonButtons[i].color = UsableColor(TotalPreviousDungeons(Chapter, i) <= Progress);
		}
		DungeonArrowLeft.color = UsableColor(Chapter > 1);
		DungeonArrowRight.color = UsableColor(TotalPreviousDungeons(Chapter + 1, 0) <= Progress);
	}
	Color UsableColor(bool Open) { return new Color(0.5f, 0.5f, 0.5f, Open ? 0.5f : 0.2f); }

	public virtual IEnumerator Descend()
	{
		Dungeon.SetActive(false);
		DungeonTextureIndex = (CurrentChapter - 1) % DungeonTextures.Length;
		DungeonColor = Menu.Colors[2 + CurrentChapter % 6].Col;
		CameraTargetDestination += Vector3.up * -3;
		yield return StartCoroutine(Menu.Fade(1));
		StartCoroutine(Menu.LoadGame(-1));
	}

	public virtual IEnumerator MoveToDungeon()
	{
		transform.position = CameraTargetDestination = new Vector3(0, 2, -4);
		CameraLookAngle(new Vector3(10, 0, 0));
		GenerateMonstersYou();
		CurrentEnemy = 0;
		GenerateMonstersOpp();
		yield return StartCoroutine(DeployMonster(true, 0));
		yield return StartCoroutine(DeployMonster(false, 0));
	}

	public virtual void DungeonAdvance()
	{
		GenerateMonstersOpp();
		StartCoroutine(DeployMonster(false, 0));
	}

	// A clan stage counts its own foes; the first dungeon (the tutorial's) holds its boss alone.
	public virtual int MonstersInDungeon(int Chapter, int DungeonNumber) { return IsCrew ? MonstersInCrewDungeon : TotalPreviousDungeons(Chapter, DungeonNumber) == 0 ? 1 : 3 + DungeonNumber / 3; }
	public virtual int TotalPreviousDungeons(int Chapter, int DungeonNumber) { return (Chapter - 1) * 5 + DungeonNumber; }

	// Earlier foes of this set, minions or bosses, in every dungeon up to this enemy.
	public virtual int TotalPreviousMonstersOfType(int Chapter, int DungeonNumber, int Enemy, int Set, bool Boss)
	{
		var n = 0;
		for (var t = 0; t <= TotalPreviousDungeons(Chapter, DungeonNumber); t++)
		{
			int c = t / 5 + 1, d = t % 5, m = MonstersInDungeon(c, d);
			for (var i = 0; i < (t == TotalPreviousDungeons(Chapter, DungeonNumber) ? Enemy : m); i++)
				if (MonstersOppChooseSet(c, d, i) == Set && (i == m - 1) == Boss) n++;
		}
		return n;
	}

	public virtual int MonstersOppChooseSet(int Chapter, int DungeonNumber, int Enemy) { return (Chapter + DungeonNumber + Enemy) % 6; }
	// A lone foe (the first dungeon's boss) starts a level lower: with the boss's extra level it is level 1.
	public virtual int MonstersOppChooseLevel() { return (MonstersInDungeon(CurrentChapter, CurrentDungeon) == 1 ? 0 : 1) + CurrentDungeon + CurrentEnemy / 2; }
	// Each chapter adds 5 levels, scaled by TuneChapterDifficulty.
	public virtual int MonstersOppAdjustLevel(int Set, int Level) { return Level + (int)Mathf.Round((CurrentChapter - 1) * 5 * Menus.Tunes["TuneChapterDifficulty"]); }

	public virtual string GetBuiltInName(string Names, int Number, int Set)
	{
		var SetNames = Names.Split('~')[Set].Split(',');
		return SetNames[Number % SetNames.Length];
	}

	// A random entry; up to Attempts more draws avoid the last one saved under Key.
	public virtual string ChooseString(string Source, string Key, string Separator, int Attempts, bool Save)
	{
		var Options = Source.Split(Separator);
		var Choice = Options[Random.Range(0, Options.Length)];
		for (var i = 0; i < Attempts && Choice == Saver.Get("Chosen" + Key); i++) Choice = Options[Random.Range(0, Options.Length)];
		if (Save) { Saver.Set("Chosen" + Key, Choice); Saver.Save(); }
		return Choice;
	}

	public virtual IEnumerator GameOver()
	{
		Menus.GameEnded = true;
		AllowAttack = false;
		BattleMenu.SetActive(false);
		Menu.Hid("Pause");
		if (WonLastGame)
		{
			if (Menus.GameMode == -1 && !IsCrew)
			{
				Saver.Set("CampaignProgress", Mathf.Max(Saver.GetInt("CampaignProgress"), TotalPreviousDungeons(CurrentChapter, CurrentDungeon) + 1));
				Saver.Set("totalCampaignWins", Saver.GetInt("totalCampaignWins") + 1);
			}
			if (Menus.GameMode == 2) Saver.Set("totalOnlineWins", Saver.GetInt("totalOnlineWins") + 1);
			Saver.Set("level", Menu.Level() + 1);
			Saver.Save();
			if (IsCrew) StartCoroutine(RecordCrewProgress());
			// A chapter's last dungeon (or a clan stage) shows its screen first.
			if (Menus.GameMode == -1 && (IsCrew || CurrentDungeon == 4))
			{
				CompleteChapterMenu.SetActive(true);
				Menu.Sho("CompleteChapter");
				while (CompleteChapterMenu.activeSelf) yield return null;
				Dungeon.SetActive(false);
			}
		}
		ShowTicker(0);
		Menu.Sho("GameOver");
		Menu.Get("GameOverTitle").guiText.text = Loc.L(WonLastGame ? "Victory" : "Defeat");
		// A won dungeon has nothing left to continue or try again.
		foreach (var N in new[] { "GameOverContinue", "GameOverTryAgain" }) Menu.Get(N).SetActive(!WonLastGame || Menus.GameMode != -1);
	}

	// Blinks the creatures' eyes (their blocks of the Eye type) every few seconds.
	public virtual IEnumerator Eyes()
	{
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(2f, 5f));
			for (var b = 0; b < 2; b++)
			{
				foreach (var C in Creations) if (C != null) foreach (Transform E in C) if (E.renderer.material.mainTexture.name.StartsWith("Eye")) E.gameObject.SetActive(b == 1);
				yield return new WaitForSeconds(0.15f);
			}
		}
	}
}
