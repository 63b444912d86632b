using UnityEngine;

/// <summary>
/// The game's built-in data: player names for simulated opponents, and monsters for foes.
/// </summary>
public class Initial : MonoBehaviour
{
	public string PlayerNames = "Ace,Blaze,Comet,Dash,Echo,Fang,Glimmer,Hex,Ivy,Jinx";
	public string MonsterData = string.Empty;
}
