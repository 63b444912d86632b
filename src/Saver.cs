/*
 * Writes every value to PlayerPrefs as a string in invariant-culture form and parses it back on
 * read. A value read with the wrong type, or one that cannot be parsed, gives the fallback instead
 * of throwing.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game's saved values, kept as strings in PlayerPrefs. A missing key reads as "", 0 or false.
/// </summary>
public static class Saver
{
	public static string Get(string Key) { return PlayerPrefs.GetString(Key, string.Empty); }
	/// <summary>
	/// A stored "3.5" fails the integer parse and reads as 0, not 3.
	/// </summary>
	public static int GetInt(string Key) { int v; return int.TryParse(Get(Key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
	public static float GetFloat(string Key) { float v; return float.TryParse(Get(Key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
	/// <summary>
	/// Set(bool) writes "True" or "False", and only the exact text "True" reads as true, so "true"
	/// written through Set(string) reads as false.
	/// </summary>
	public static bool GetBoolean(string Key) { return Get(Key) == "True"; }
	public static DateTime GetDate(string Key) { DateTime v; return DateTime.TryParse(Get(Key), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out v) ? v : DateTime.MinValue; }
	public static void Set(string Key, string Value) { PlayerPrefs.SetString(Key, Value); }
	public static void Set(string Key, int Value) { Set(Key, Value.ToString(CultureInfo.InvariantCulture)); }
	public static void Set(string Key, float Value) { Set(Key, Value.ToString(CultureInfo.InvariantCulture)); }
	public static void Set(string Key, bool Value) { Set(Key, Value.ToString()); }
	/// <summary>
	/// Writes the round-trip format, which GetDate reads back with RoundtripKind so the
	/// DateTimeKind is kept; a missing date reads as DateTime.MinValue.
	/// </summary>
	public static void Set(string Key, DateTime Value) { Set(Key, Value.ToString("o", CultureInfo.InvariantCulture)); }
	public static void Save() { PlayerPrefs.Save(); }
}
