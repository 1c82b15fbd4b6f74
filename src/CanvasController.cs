using UnityEngine;

/// <summary>
/// The menu canvas. Its hidden check button asks LevelSelect to test the taps counted by Cheat.
/// </summary>
public class CanvasController : MonoBehaviour
{
    public delegate void CheatEvent();
    public static event CheatEvent CheckCheat = delegate { };

    public void OnCheckCheat_Click()
    {
        CheckCheat();
    }
}
