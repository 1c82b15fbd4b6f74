using UnityEngine;

/// <summary>
/// The story level's pause menu.
/// </summary>
public class NGameMenu : MonoBehaviour
{
    public static NGameMenu Instance;

    public GameObject pauseMenu;

    void Awake()
    {
        Instance = this;
    }

    public void OnPlayBackButton_Click()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
    }
}
