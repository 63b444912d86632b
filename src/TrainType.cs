/*
 * A named type made of an array of TrainPiece entries.
 */
using System;

[Serializable]
public class TrainType
{
	public string Name;
	public TrainPiece[] Pieces;
}
