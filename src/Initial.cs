using UnityEngine;

/// <summary>
/// The game's built-in data: player names for simulated opponents, and monsters for foes.
/// </summary>
public class Initial : MonoBehaviour
{
	public string PlayerNames = "Ace,Blaze,Comet,Dash,Echo,Fang,Glimmer,Hex,Ivy,Jinx";
	// Foes: "name,,,blocks" entries split by "~"; blocks are groups of 8 ints as in SlotData.
	public string MonsterData = "Lump,,,0,1,0,0,0,0,0,0~Stack,,,0,1,0,0,0,0,0,0,0,1,0,1,0,0,0,0~Crawler,,,1,0,0,0,0,0,0,0,0,1,1,0,0,0,0,0,0,1,2,0,0,0,90,0~Horns,,,0,1,0,0,0,0,0,0,1,2,-1,1,0,0,0,0,1,2,1,1,0,0,0,0";
}
