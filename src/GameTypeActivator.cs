using UnityEngine;

/// <summary>
/// The game type and map of one level button.
/// </summary>
public class GameTypeActivator : MonoBehaviour
{
    public enum Map { Street, Port, Roof }

    public int GameType;
    public Map map;
}
