using System.Collections.Generic;

/// <summary>
/// Gives the text of a localisation key. An unknown key gives itself.
/// </summary>
public static class Localizator
{
    static readonly Dictionary<string, string> texts = new Dictionary<string, string>
    {
        { "[parkour_4]", "Round {0}" },
        { "[tutorial]", "Tutorial" },
        { "[parkour_001]", "Combo x{0} needed" },
    };

    public static string Localize(string key)
    {
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
