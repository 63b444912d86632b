/*
 * One creature block: its type number and its scene object.
 */
using System;
using UnityEngine;

[Serializable]
public class ABlock
{
	public int Type;
	public GameObject Block;
}
