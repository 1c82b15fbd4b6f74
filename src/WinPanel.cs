using UnityEngine;

/// <summary>
/// The free run's win window. Each button raises its event for FREERUN_GAME; on opening, the
/// window asks whether a 2x reward can be offered.
/// </summary>
public class WinPanel : MonoBehaviour
{
    public GameObject reward2xButton;

    public delegate void WinPanelEvent();
    public static event WinPanelEvent OnMenuButton_Check = delegate { };
    public static event WinPanelEvent OnToContinue_Check = delegate { };
    public static event WinPanelEvent OnToFinal_Check = delegate { };
    public static event WinPanelEvent OnRestart_Check = delegate { };
    public static event WinPanelEvent TestReward2xCheck = delegate { };

    void OnEnable()
    {
        CustomeInterstitial.ReadyReward2xCheck += ShowReward2x;
        reward2xButton.SetActive(false);
        TestReward2xCheck();
    }

    void OnDisable()
    {
        CustomeInterstitial.ReadyReward2xCheck -= ShowReward2x;
    }

    void ShowReward2x()
    {
        reward2xButton.SetActive(true);
    }

    public void OnMenuButton_Click()
    {
        OnMenuButton_Check();
    }

    public void OnToContinue_Click()
    {
        OnToContinue_Check();
    }

    public void OnToFinal_Click()
    {
        OnToFinal_Check();
    }

    public void OnRestart_Click()
    {
        OnRestart_Check();
    }
}
