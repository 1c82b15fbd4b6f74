using UnityEngine;

/// <summary>
/// Stores the game's values through PlayerPrefs under the same keys, so either can read what the
/// other wrote.
/// </summary>
public static class PlayerPrefsHelper
{
    public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }
    public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
    public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
    public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
    public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(key); }

    /// <summary>
    /// Stored as 1 for true and 0 for false.
    /// </summary>
    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}
