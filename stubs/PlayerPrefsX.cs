// Small working replacement for the PlayerPrefsX helper: int arrays kept through PlayerPrefs.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
	}

	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}
}
