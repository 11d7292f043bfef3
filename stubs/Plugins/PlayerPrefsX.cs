// Stand-in for the PlayerPrefsX / ArrayPrefs2 helper script (Unify community wiki, global namespace): bools and int/bool
// arrays stored through PlayerPrefs (bool = int 1/0, int array = comma list, bool array = string of 1/0).
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); return true; }
    public static bool GetBool(string name) => PlayerPrefs.GetInt(name, 0) == 1;

    public static bool SetIntArray(string key, int[] intArray)
    {
        // A comma list here; ArrayPrefs2 stores arrays as Base64 bytes instead.
        PlayerPrefs.SetString(key, string.Join(",", intArray ?? new int[0]));
        return true;
    }

    public static int[] GetIntArray(string key)
    {
        var s = PlayerPrefs.GetString(key, "");
        return s.Length == 0 ? new int[0] : s.Split(',').Select(x => int.TryParse(x, out var i) ? i : 0).ToArray();
    }

    public static bool SetBoolArray(string key, bool[] boolArray)
    {
        PlayerPrefs.SetString(key, new string((boolArray ?? new bool[0]).Select(b => b ? '1' : '0').ToArray()));
        return true;
    }

    public static bool[] GetBoolArray(string key) => PlayerPrefs.GetString(key, "").Select(c => c == '1').ToArray();
}
