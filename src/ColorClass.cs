/*
 * A named color; the constructor copies both arguments into fields.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorClass
{
	public string Name;
	public Color Col;
	public ColorClass(string N, Color C)
	{
		Name = N;
		Col = C;
	}
}
