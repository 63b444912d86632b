/*
 * One battle monster's stats; Set is its element, Data its block string.
 */
using System;

[Serializable]
public class BattleMonster
{
	public string Name;
	public int Level;
	public int Set;
	public int MaxHealth;
	public int Health;
	public string Data;
	public int Attack;
	public int Defense;
	public int Speed;
}
