using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The free run's state and windows: pause, reward, lose, win and rate-us.
/// </summary>
public class GlobalControllerFR : MonoBehaviour
{
    public static GlobalControllerFR Instance;

    public enum GlobalControllerFRState { Play, Pause, Reward, Lost, Won }
    public GlobalControllerFRState State;

    public GameObject pausePanel;
    public GameObject rewardWindow;
    public Text rewardTimeLabel;
    public GameObject loseWindow;
    public GameObject winWindow;
    public GameObject rateUsWindow;

    public delegate void WindowEvent();
    public static event WindowEvent PlayRewardCheck = delegate { };
    public static event WindowEvent CloseRewardWindowCheck = delegate { };
    public static event WindowEvent CloseRateUsCheck = delegate { };

    void Awake()
    {
        Instance = this;
        State = GlobalControllerFRState.Play;
    }

    void OnEnable()
    {
        FREERUN_GAME.RateUsCheck += OpenRateUs;
        FREERUN_GAME.FinishTutor += FinishTutor;
    }

    void OnDisable()
    {
        FREERUN_GAME.RateUsCheck -= OpenRateUs;
        FREERUN_GAME.FinishTutor -= FinishTutor;
    }

    /// <summary>
    /// Play pauses the game. Any other state goes back to play and closes the pause and reward
    /// windows.
    /// </summary>
    public void OnPauseButton_Click()
    {
        if (State == GlobalControllerFRState.Play)
        {
            State = GlobalControllerFRState.Pause;
            Time.timeScale = 0;
            pausePanel.SetActive(true);
        }
        else
        {
            State = GlobalControllerFRState.Play;
            Time.timeScale = 1;
            pausePanel.SetActive(false);
            rewardWindow.SetActive(false);
        }
    }

    public void InitActualRewardWindow(int time)
    {
        rewardTimeLabel.text = "" + time;
    }

    public void OnReward()
    {
        rewardWindow.SetActive(true);
        State = GlobalControllerFRState.Reward;
    }

    public void OnLost()
    {
        loseWindow.SetActive(true);
        State = GlobalControllerFRState.Lost;
    }

    public void OnWon()
    {
        winWindow.SetActive(true);
        State = GlobalControllerFRState.Won;
    }

    public void OnRestartButton_Click()
    {
        CustomLevelLoader.LoadLevel(Application.loadedLevelName);
    }

    public void OnMenuButton_Click()
    {
        CustomLevelLoader.LoadLevel("menu");
    }

    // Buttons of the reward and rate-us windows.
    public void OnPlayReward_Click()
    {
        PlayRewardCheck();
    }

    public void OnCloseRewardWindow_Click()
    {
        rewardWindow.SetActive(false);
        CloseRewardWindowCheck();
    }

    public void OnCloseRateUs_Click()
    {
        rateUsWindow.SetActive(false);
        CloseRateUsCheck();
    }

    /// <summary>
    /// The rate button: remembers the rating, opens the store page through the button's link and
    /// closes the window.
    /// </summary>
    public void OnRateUs_Click()
    {
        PlayerPrefsHelper.SetInt("RateUs", 1);
        rateUsWindow.GetComponentInChildren<link>().ToLink();
        OnCloseRateUs_Click();
    }

    void OpenRateUs()
    {
        rateUsWindow.SetActive(true);
    }

    /// <summary>
    /// Ends the tutorial of the one-combo mode for good.
    /// </summary>
    void FinishTutor()
    {
        PlayerPrefsHelper.SetInt("FirstStart", 1);
    }
}
