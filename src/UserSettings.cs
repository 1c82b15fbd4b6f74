/// <summary>
/// The player's settings.
/// </summary>
public static class UserSettings
{
    public static float MusicVolume = 1f;
}
