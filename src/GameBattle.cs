/*
 * Runs turn-based fights between your team and the foe's, each side with one monster out at a
 * time. DeployMonster builds a side's creature and opens the battle menu once both sides have a
 * living monster out. ExecuteAttack applies damage and then runs the foe's reply as a nested
 * coroutine. Faint either brings on the next monster or ends the fight through GameOver or
 * PostGame. AttacksExecutedTotal serves as the clock that AttackReadyAt is compared against, and
 * AllowAttack gates your input while attacks and deployments play out. PostGame turns damage
 * credit and foe levels into saved XP and gold.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public BattleMonster[] MonstersYou = new BattleMonster[0];
	public BattleMonster[] MonstersOpp = new BattleMonster[0];
	public int CurrentYou;
	/// <summary>
	/// -1 means no foe is out yet; HealthBars skips a negative index and DeployMonster holds back
	/// the menu.
	/// </summary>
	public int CurrentOpp = -1;
	/// <summary>
	/// Cleared while a deploy or attack plays; only your attacks check it, in ElementalAttackReady.
	/// </summary>
	public bool AllowAttack;
	public GameObject BattleMenu;
	public GUITexture BattleBoosts;
	public GameObject BattleHelp;
	public GUITexture BattleHelpIcon;
	public GUIText BattleHealthYou;
	public GUIText BattleHealthOpp;
	public float FloorPosition;
	/// <summary>
	/// Chance from 0 to 1 that OppChooseAttack upgrades its random pick to the strongest ready
	/// attack.
	/// </summary>
	public float OppAggressiveness;
	public int BoostsLastItem;
	// Boost 0 heals the monster out, 1 raises its attack by half, 2 heals the whole team; the last costs gems, the others gold.
	public int[] BoostCosts = { 25, 40, 1 };
	// The attack count at which each attack (yours 0-5, the foe's 6-11) is charged again.
	public int[] AttackReadyAt = new int[12];
	/// <summary>
	/// Damage dealt by each of your team positions this fight, added to XP in PostGame.
	/// </summary>
	public int[] XPCredit = new int[3];
	public GUITexture[] PostGameXPFills = new GUITexture[3];
	public GUITexture[] PostGameXPFillsCollected = new GUITexture[3];
	public GUIText[] PostGameNames = new GUIText[3];
	public GUIText[] PostGameLevels = new GUIText[3];
	public GUIText[] PostGameXPTexts = new GUIText[3];
	public GUIText PostGameGold;
	/// <summary>
	/// Counts both sides' attacks, so a recharge of 4 spans two of your turns and two of the foe's.
	/// </summary>
	public int AttacksExecutedTotal;
	public int PrizesThisRound;
	public int ScoreYou;
	public int ScoreOpp;
	public GUIText ScoreFontYou;
	public GUIText ScoreFontOpp;
	public GameObject FragmentsYou0;
	public GameObject FragmentsYou1;
	public GameObject FragmentsOpp0;
	public GameObject FragmentsOpp1;

	// Yours stands at the origin, the foe 6 ahead facing it; the battle menu shows once both are out.
	public virtual IEnumerator DeployMonster(bool You, int Number)
	{
		AllowAttack = false;
		// Side index: 0 stands at z 0 facing forward, 1 stands at z 6 turned 180 degrees.
		int I = You ? 0 : 1;
		if (You) CurrentYou = Number; else CurrentOpp = Number;
		DestroyCreation(I);
		CreateCreation(I, (You ? MonstersYou : MonstersOpp)[Number].Data);
		CreationHolders[I].transform.position = new Vector3(0, FloorPosition, I * 6);
		CreationHolders[I].transform.eulerAngles = new Vector3(0, I * 180, 0);
		yield return new WaitForSeconds(0.3f);
		// The menu only opens when both sides have a living monster out; in MoveToDungeon your
		// first deploy finds CurrentOpp at -1 and stops here, and the foe's deploy opens it.
		if (CurrentYou < 0 || CurrentOpp < 0 || MonstersYou[CurrentYou].Health == 0 || MonstersOpp[CurrentOpp].Health == 0) yield break;
		// The boosts button's state is read before the battle group is shown and restored after,
		// so showing the group leaves it as it was.
		var Boosts = BattleBoosts.gameObject.activeSelf;
		BattleMenu.SetActive(true);
		Menu.Sho("Battle");
		Menu.Hid("BattleHelp");
		BattleHelpIcon.gameObject.SetActive(true);
		BattleBoosts.gameObject.SetActive(Boosts);
		Menu.Get("PauseButton").SetActive(!Menus.IsTutorial);
		BattleCamera();
		HealthBars();
		AllowAttack = true;
	}

	public virtual void BattleCamera()
	{
		var B = GetMonsterBounds(0);
		// The camera stands 4 units behind your creature, half its width to the side and above its
		// height; it looks at the foe's mid-height at z 6.
		CameraTargetDestination = new Vector3(B.x / 2, FloorPosition + B.y + CameraVerticalOffset, -4);
		CameraLookAt(new Vector3(0, FloorPosition + GetMonsterBounds(1).y / 2, 6));
	}

	/// <summary>
	/// For example "Cinder 12/30".
	/// </summary>
	public virtual string HealthText(BattleMonster M) { return M.Name + " " + M.Health + "/" + M.MaxHealth; }

	public virtual void HealthBars()
	{
		if (CurrentYou >= 0) BattleHealthYou.text = HealthText(MonstersYou[CurrentYou]);
		if (CurrentOpp >= 0) BattleHealthOpp.text = HealthText(MonstersOpp[CurrentOpp]);
	}

	// Attack n is of element n (the sets 0-5); each element beats the next one on the wheel.
	public virtual int AttackDamage(BattleMonster A, BattleMonster D, int Element, bool You)
	{
		// E is the advantage factor; with no tuned advantage it is 1 and elements do not matter.
		float E = 1 + Menus.Tunes["TuneElementalDamage"] * Menus.Tunes["TuneAdvantageScale"];
		// For example element 0 against set 1 gives E, element 0 against set 5 gives 1/E, and
		// anything else gives 1.
		float F = (Element + 1) % 6 == D.Set ? E : (D.Set + 1) % 6 == Element ? 1 / E : 1;
		// Attack 10 at level 2 against defense 5 gives 10*1.2*10/15 = 8, times F and, for the foe,
		// TuneCPUDamage; the result is never below 1.
		return Math.Max(1, (int)Mathf.Round(A.Attack * (1 + A.Level * 0.1f) * 10 / (10f + D.Defense) * F * (You ? 1 : Menus.Tunes["TuneCPUDamage"])));
	}

	public virtual IEnumerator ExecuteAttack(bool You, int Attack)
	{
		AllowAttack = false;
		var A = You ? MonstersYou[CurrentYou] : MonstersOpp[CurrentOpp];
		var D = You ? MonstersOpp[CurrentOpp] : MonstersYou[CurrentYou];
		int Damage = AttackDamage(A, D, Attack, You);
		AttacksExecutedTotal++;
		// Attack n recharges over n of its side's turns.
		AttackReadyAt[(You ? 0 : 6) + Attack] = AttacksExecutedTotal + Attack * 2;
		// Health stops at 0, and 0 is what Faint, MoreMonstersAvailable and DeployMonster test
		// for.
		D.Health = Math.Max(0, D.Health - Damage);
		// Only your damage earns credit, and it goes to the position of your monster that is out.
		if (You) XPCredit[CurrentYou] += Damage;
		HealthBars();
		yield return new WaitForSeconds(0.4f);
		// A fainted defender goes to Faint with its own side. Otherwise your attack is answered by
		// the foe's before input returns, and only the foe's attack sets AllowAttack again.
		if (D.Health == 0) Faint(!You);
		else if (You) yield return StartCoroutine(ExecuteAttack(false, OppChooseAttack()));
		else AllowAttack = true;
	}

	// The more aggressive the foe, the likelier it picks its hardest-hitting ready attack over any ready one.
	public virtual int OppChooseAttack()
	{
		var Ready = new System.Collections.Generic.List<int>();
		for (int n = 0; n < 6; n++) if (ElementalAttackReady(false, n)) Ready.Add(n);
		// Ready is never empty: attack 0 is always unlocked, and its slot is always set to the
		// current count.
		int Pick = Ready[UnityEngine.Random.Range(0, Ready.Count)];
		// The strongest ready attack wins, and on a tie the earlier pick stays.
		if (UnityEngine.Random.value < OppAggressiveness) foreach (var n in Ready) if (AttackDamage(MonstersOpp[CurrentOpp], MonstersYou[CurrentYou], n, false) > AttackDamage(MonstersOpp[CurrentOpp], MonstersYou[CurrentYou], Pick, false)) Pick = n;
		return Pick;
	}

	public virtual bool ElementalAttackReady(bool You, int Attack)
	{
		// The foe skips the AllowAttack check because it attacks inside your attack's coroutine,
		// while that flag is false.
		return ElementalAttackUnlocked(You, Attack) && (AllowAttack || !You) && AttacksExecutedTotal >= AttackReadyAt[(You ? 0 : 6) + Attack];
	}

	// Attack 0 is always there; attack n comes at level 3n.
	public virtual bool ElementalAttackUnlocked(bool You, int Attack)
	{
		// For example attack 2 needs level 6 and attack 5 needs level 15.
		return Attack == 0 || (You ? MonstersYou[CurrentYou] : MonstersOpp[CurrentOpp]).Level >= Attack * 3;
	}

	public virtual void Faint(bool You)
	{
		DestroyCreation(You ? 0 : 1);
		(You ? FragmentsYou0 : FragmentsOpp0).SetActive(true);
		(You ? FragmentsYou1 : FragmentsOpp1).SetActive(true);
		// The other side scores the point.
		if (You) ScoreFontOpp.text = (++ScoreOpp).ToString(); else ScoreFontYou.text = (++ScoreYou).ToString();
		var Side = You ? MonstersYou : MonstersOpp;
		// A side with a living monster plays on: you choose on the Swap screen, and the foe sends
		// its first living monster.
		if (MoreMonstersAvailable(Side))
		{
			if (You) ShowSwap(); else StartCoroutine(DeployMonster(false, Array.FindIndex(Side, M => M.Health > 0)));
			return;
		}
		BattleMenu.SetActive(false);
		Menu.Get("PauseButton").SetActive(false);
		// Your loss goes straight to GameOver; the foe's loss goes to PostGame first.
		WonLastGame = !You;
		if (You) StartCoroutine(GameOver()); else PostGame();
	}

	// Every member gains ten XP per level of the foes beaten plus the damage it dealt, saved up to one below its next level.
	public virtual void PostGame()
	{
		// -1 means no member reached its level cap this fight.
		MonsterToLevelUp = -1;
		int Levels = 0;
		foreach (var M in MonstersOpp) Levels += M.Level;
		for (int i = 0; i < MonstersYou.Length; i++)
		{
			// Low is the XP at the member's current level and Cap is one below the next level, so
			// saved XP never passes a level here.
			int Slot = TeamIDToSlot(i), Old = GetMonsterXP(Slot), Low = MonsterExperienceAtLevel(MonstersYou[i].Level), Cap = MonsterExperienceAtLevel(MonstersYou[i].Level + 1) - 1;
			// Foe levels totaling 6 with 20 damage dealt and TuneXP of 1 give 80 XP, cut to Cap.
			int XP = Math.Min(Old + (int)Mathf.Round((Levels * 10 + XPCredit[i]) * Menus.Tunes["TuneXP"]), Cap);
			// The 237-pixel bar, scaled, spans one level's XP range; R shows the old progress and
			// C, starting at R's end, shows the gain.
			float Width = 237 * Settings.Scale / (Cap + 1 - Low);
			Rect R = PostGameXPFills[i].pixelInset;
			R.width = (Old - Low) * Width;
			PostGameXPFills[i].pixelInset = R;
			Rect C = PostGameXPFillsCollected[i].pixelInset;
			C.x = R.x + R.width;
			C.width = (XP - Old) * Width;
			PostGameXPFillsCollected[i].pixelInset = C;
			PostGameXPTexts[i].text = "+" + (XP - Old) + " XP";
			Saver.Set("SlotXP" + Slot, XP);
			// When several members reach the cap, the last one in the loop is the one marked.
			if (XP == Cap) MonsterToLevelUp = i;
		}
		// Foe levels totaling 6 with TuneGold of 1 give 60 gold, rounded before doubling, or 120
		// while "Doubler" holds any value.
		int Gold = (int)Mathf.Round(Levels * 10 * Menus.Tunes["TuneGold"]) * (Saver.Get("Doubler") != string.Empty ? 2 : 1);
		PrizesThisRound += Gold;
		AddCurrency(Gold);
		PostGameGold.text = "+" + Gold;
		Menu.Sho("PostGame");
	}

	public virtual void ShowBattleHelp()
	{
		BattleHelp.guiText.text = Loc.L("BattleHelpText");
		Menu.Sho("BattleHelp");
		BattleHelpIcon.gameObject.SetActive(false);
	}

	// SwapBack only shows while the monster out can still fight.
	public virtual void ShowSwap()
	{
		BattleMenu.SetActive(false);
		Menu.Sho("Swap");
		for (int i = 0; i < 3; i++)
		{
			// There are three boxes; boxes beyond the team size are hidden.
			Menu.Get("SwapBox" + i).SetActive(i < MonstersYou.Length);
			if (i < MonstersYou.Length) Menu.Get("SwapBox" + i).guiText.text = HealthText(MonstersYou[i]);
		}
		Menu.Get("SwapBack").SetActive(CurrentYou >= 0 && MonstersYou[CurrentYou].Health > 0);
	}

	/// <summary>
	/// The cost number is followed by the localized currency word: gold for items 0 and 1, gems for
	/// item 2.
	/// </summary>
	public virtual string BoostCost(int Item) { return BoostCosts[Item] + " " + Loc.L(Item < 2 ? "gold" : "gems"); }

	public virtual void ShowBoosts()
	{
		BattleMenu.SetActive(false);
		Menu.Sho("Boosts");
		ShowTicker(0);
		for (int i = 0; i < BoostCosts.Length; i++) Menu.Get("BoostsItem" + i).guiText.text = Loc.L("Boost" + i) + ": " + BoostCost(i);
	}

	public virtual void HideBoosts()
	{
		Menu.Hid("Boosts");
		HideTicker();
		BattleMenu.SetActive(true);
		BattleCamera();
	}

	public virtual IEnumerator BoostsItem(int Item)
	{
		BoostsLastItem = Item;
		// When you cannot afford the item the coroutine stops and the boosts menu stays open.
		if (!(Item < 2 ? EnoughGold(BoostCosts[Item]) : EnoughGems(BoostCosts[Item]))) yield break;
		if (Item < 2) AddCurrency(-BoostCosts[Item]); else AddGems(-BoostCosts[Item]);
		var M = MonstersYou[CurrentYou];
		// The attack boost uses integer division and stacks on the monster, so 15 becomes 22 and
		// then 33.
		if (Item == 0) M.Health = M.MaxHealth;
		else if (Item == 1) M.Attack += M.Attack / 2;
		else foreach (var T in MonstersYou) T.Health = T.MaxHealth;
		HealthBars();
		yield return new WaitForSeconds(0.3f);
		HideBoosts();
	}

	public virtual void BoostsHelp(int Item) { Menu.Popup(Loc.L("Boost" + Item), Loc.L("BoostHelp" + Item) + " " + BoostCost(Item)); }

	// The size of a creature from the extent of its blocks (8 numbers each, x y z at 2-4).
	public virtual Vector3 GetMonsterBounds(int Index)
	{
		var D = (Index == 0 ? MonstersYou[CurrentYou] : MonstersOpp[CurrentOpp]).Data.Split(',');
		// The extremes start at ±999 so that the first block sets them.
		float[] Lo = { 999, 999, 999 }, Hi = { -999, -999, -999 };
		for (int i = 0; i + 7 < D.Length; i += 8)
			for (int k = 0; k < 3; k++) { float P = float.Parse(D[i + 2 + k]); Lo[k] = Math.Min(Lo[k], P); Hi[k] = Math.Max(Hi[k], P); }
		// With fewer than 8 values there is no block, and the result is a unit size; blocks at x
		// -1 to 2 give a width of 4.
		return D.Length < 8 ? Vector3.one : new Vector3(Hi[0] - Lo[0] + 1, Hi[1] - Lo[1] + 1, Hi[2] - Lo[2] + 1);
	}

	// A new fight: no credit yet and nothing of the foe's out.
	public virtual void ResetMonsterXPCredit()
	{
		XPCredit = new int[3];
		CurrentOpp = -1;
	}

	public virtual void ResetCollectedValues()
	{
		// Recharges are cleared as well, so every attack starts the fight ready.
		AttackReadyAt = new int[12];
		ResetMonsterXPCredit();
	}

	/// <summary>
	/// True if any monster on the side still has health above 0.
	/// </summary>
	public virtual bool MoreMonstersAvailable(BattleMonster[] Monsters) { return Array.Exists(Monsters, M => M.Health > 0); }
}
