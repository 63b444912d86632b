using UnityEngine;
using System;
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
	public string MinionNameSet = string.Empty;
	public int MonsterDataNumberToAttemptReplace = 10;

	public static float TriangleWave(float X) { return 0; }
	public virtual void ShowPlay() { }
	public virtual void ShowDungeon(int Chapter) { }
	public virtual IEnumerator Descend() { yield break; }
	public virtual IEnumerator MoveToDungeon() { yield break; }
	public virtual void DungeonAdvance() { }
	public virtual int MonstersInDungeon(int Chapter, int DungeonNumber) { return 1; }
	public virtual int TotalPreviousDungeons(int Chapter, int DungeonNumber) { return 0; }
	public virtual int TotalPreviousMonstersOfType(int Chapter, int DungeonNumber, int Enemy, int Set, bool Boss) { return 0; }
	public virtual int MonstersOppChooseSet(int Chapter, int DungeonNumber, int Enemy) { return 0; }
	public virtual int MonstersOppChooseLevel() { return 1; }
	public virtual int MonstersOppAdjustLevel(int Set, int Level) { return Level; }
	public virtual string GetBuiltInName(string Names, int Number, int Set) { return string.Empty; }
	public virtual string ChooseString(string Source, string Key, string Separator, int Attempts, bool Save) { return string.Empty; }
	public virtual IEnumerator GameOver() { yield break; }
	public virtual IEnumerator Eyes() { yield break; }
}
