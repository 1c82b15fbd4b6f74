/*
 * Keeps the latest woken menu in Instance; the play button hides the title panel and shows the
 * level list.
 */
using UnityEngine;

/// <summary>
/// The menu's panels.
/// </summary>
public class NMenu : MonoBehaviour
{
    public static NMenu Instance;

    public GameObject titlePanel;
    public GameObject levelsPanel;

    void Awake()
    {
        Instance = this;
    }

    public void OnPlayButton_Click()
    {
        titlePanel.SetActive(false);
        levelsPanel.SetActive(true);
    }
}
