using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public BattleMonster[] MonstersYou = new BattleMonster[0];
	public BattleMonster[] MonstersOpp = new BattleMonster[0];
	public int CurrentYou;
	public bool AllowAttack;
	public GameObject BattleMenu;
	public GUITexture BattleBoosts;
	public GameObject BattleHelp;
	public GUITexture BattleHelpIcon;
	public float FloorPosition;
	public float OppAggressiveness;
	public int BoostsLastItem;
	public GUITexture[] PostGameXPFills = new GUITexture[3];
	public GUITexture[] PostGameXPFillsCollected = new GUITexture[3];
	public GUIText[] PostGameNames = new GUIText[3];
	public GUIText[] PostGameLevels = new GUIText[3];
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

	public virtual IEnumerator DeployMonster(bool You, int Number) { yield break; }
	public virtual IEnumerator ExecuteAttack(bool You, int Attack) { yield break; }
	public virtual bool ElementalAttackReady(bool You, int Attack) { return false; }
	public virtual bool ElementalAttackUnlocked(bool You, int Attack) { return false; }
	public virtual void ShowBattleHelp() { }
	public virtual void ShowSwap() { }
	public virtual void ShowBoosts() { }
	public virtual void HideBoosts() { }
	public virtual IEnumerator BoostsItem(int Item) { yield break; }
	public virtual void BoostsHelp(int Item) { }
	public virtual Vector3 GetMonsterBounds(int Index) { return Vector3.one; }
	public virtual void ResetMonsterXPCredit() { }
	public virtual void ResetCollectedValues() { }
	public virtual bool MoreMonstersAvailable(BattleMonster[] Monsters) { return false; }
}
