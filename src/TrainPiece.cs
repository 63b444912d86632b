/*
 * Holds a name and an inventory Texture for one piece.
 */
using System;
using UnityEngine;

[Serializable]
public class TrainPiece
{
	public string Name;
	public Texture InventoryGUI;
}
