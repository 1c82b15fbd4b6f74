using UnityEngine;

/// <summary>
/// The story level's pause canvas and its background.
/// </summary>
public class GameMenuCanvas : MonoBehaviour
{
    public static GameMenuCanvas Instance;

    public GameObject background;
    public GameObject pauseCanvas;

    void Awake()
    {
        Instance = this;
    }

    public void OffPause()
    {
        pauseCanvas.SetActive(false);
        background.SetActive(false);
    }
}
