/*
 * Serializable group of block types, indexed by block type number.
 */
using System;

[Serializable]
public class BlockSet
{
	public BlockType[] Types;
}
