using UnityEngine;

/// <summary>
/// The story level's controller. A death opens the continue-for-video panel once; after a video
/// was watched, a death ends the run.
/// </summary>
public class GAME_CONTROLLER : MonoBehaviour
{
    public static GAME_CONTROLLER instance;
    public static int heartCount;
    public static Transform HeroTransform;

    public GameObject interfacePanel;
    public GameObject lifeForVideoPanel;
    public GameObject controlButtons;
    public bool _print;
    public bool watchVideo;

    void Awake()
    {
        instance = this;
        HeroTransform = GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void Death()
    {
        if (!watchVideo)
        {
            lifeForVideoPanel.SetActive(true);
        }
        else
        {
            OrdinaryDeath();
        }
    }

    public void OrdinaryDeath()
    {
        Debug.Log("The run is over");
        CustomLevelLoader.LoadLevel("menu");
    }

    public void ShowButtons()
    {
        controlButtons.SetActive(true);
    }
}
