using UnityEngine;

/// <summary>
/// Loads scenes by name: "menu", "freerun", "intro" and the story scenes "game_&lt;map&gt;".
/// </summary>
public static class CustomLevelLoader
{
    public static void LoadLevel(string name)
    {
        Application.LoadLevel(name);
    }
}
