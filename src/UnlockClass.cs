/*
 * Pairs a name with an integer value, both set by the constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class UnlockClass
{
	public string Name;
	public int Value;
	public UnlockClass(string N, int V)
	{
		Name = N;
		Value = V;
	}
}
