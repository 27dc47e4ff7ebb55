// Stand-in for the PlayerPrefsX helper (not the helper itself): int arrays kept in PlayerPrefs as
// comma-joined strings.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key, "");
		return saved == "" ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
	}

	/// <summary>A missing key gives size copies of defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int size)
	{
		if (PlayerPrefs.HasKey(key)) return GetIntArray(key);
		int[] values = new int[size];
		for (int i = 0; i < size; i++) values[i] = defaultValue;
		return values;
	}
}
