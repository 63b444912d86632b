/*
 * A block type's name and whether it may start creatures freely.
 */
using System;

[Serializable]
public class BlockType
{
	public string Name;
	public bool AllowFreePlacement;
}
