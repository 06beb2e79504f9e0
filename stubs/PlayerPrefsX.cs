// A small replacement of the outside PlayerPrefsX script, written from its callers: int arrays kept
// in PlayerPrefs as plain comma lists.
using System;
using UnityEngine;

public class PlayerPrefsX {
	// The stored array, or an empty one.
	public static int[] GetIntArray (string key) {
		string list = PlayerPrefs.GetString (key);
		return list == "" ? new int[0] : Array.ConvertAll (list.Split (','), int.Parse);
	}

	public static void SetIntArray (string key, int[] values) {
		PlayerPrefs.SetString (key, string.Join (",", values));
	}
}
