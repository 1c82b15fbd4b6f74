using UnityEngine;

/// <summary>
/// Writes trace lines to the log.
/// </summary>
public static class NVisualLogger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
