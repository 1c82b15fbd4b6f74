/*
 * Offers a continue in exchange for an ad: a rewarded video, or an interstitial in test reward
 * mode. Awake subscribes to the ad events, and PLayReward shows the ad and mutes music. When the
 * ad closes, onClosed schedules ContinueNext, which spends a heart, respawns the hero, restores
 * music and the interface, and resumes play. Cancel ends the run through OrdinaryDeath instead.
 */
using UnityEngine;

public class LifeForVideo : MonoBehaviour
{
    public GameObject blackBackground;
    public GameObject panel;
    public TweenScale heart;

    GAME_CONTROLLER main;
    CollideControl colCon;

    bool success;
    bool closed;

    /// <summary>
    /// Timestamps and whole-second counters for the reward timer used by Rew_Start and Rew_Check.
    /// </summary>
    System.DateTime rew_t1;
    System.DateTime rew_t2;

    System.DateTime wait_t3;
    System.DateTime wait_t4;

    int rew_sec;
    int wait_sec;

    bool rew_flag;
    bool wait_flag;

    void OnEnable()
    {
        blackBackground.SetActive(true);
        // Opening the panel hides the in-game interface; ContinueNext shows it again.
        GAME_CONTROLLER.instance.interfacePanel.SetActive(false);
    }

    void OnDisable()
    {
        blackBackground.SetActive(false);
    }

    void Awake () {
        // Handlers are attached once in Awake and stay attached while the panel is hidden, until
        // Cancel or OnDestroy removes them.
        Subscribe();
        wait_flag = false;
    }

    void Rew_Start()
    {
        rew_flag = true;
        rew_t1 = System.DateTime.Now;
    }

	void Rew_Finish () {
		NGameMenu.Instance.OnPlayBackButton_Click ();
        GameMenuCanvas.Instance.OffPause();

        rew_flag = false;
	}

    void Rew_Check()
    {

        rew_t2 = System.DateTime.Now;

        // The cast truncates, so 9.8 s gives 9. Under 10 seconds the timer finishes only if the ad
        // was closed; at 10 or more it counts as a success.
        rew_sec = (int) (rew_t2 - rew_t1).TotalSeconds;

        if (rew_sec < 10)
            {
            if (closed)
            {
                Rew_Finish();
            }
            
        }
        else
        {
            success = true;
            Rew_Finish();
        }

      }

    void Start()
    {
        main = GameObject.FindGameObjectWithTag("Main").GetComponent<GAME_CONTROLLER>();
        colCon = GameObject.FindGameObjectWithTag("PlayerAnimator").GetComponent<CollideControl>();

        closed = false;
        success = false;

        rew_flag = false;
    }

    public void Continue()
    { 
            NVisualLogger.Log("PRKR_start_ Continue()");
            // The 0.5 s delay runs the respawn in a later frame than the ad's close callback.
            Invoke("ContinueNext", 0.5f);
    }


    void SetReward()
    {
        PlayerPrefs.SetString("RewardTime", System.DateTime.Now.ToString());
    }

    void ContinueNext()
    {
        NVisualLogger.Log("PRKR_start_ ContinueNext()");

        main._print = false;

        MusicOn();

        // Each continue spends one heart from the shared static count.
        GAME_CONTROLLER.heartCount -= 1;
        SetReward();
        heart.PlayReverse();
        colCon.Respawn();
        panel.SetActive(false);
        main.watchVideo = true;
        NGameMenu.Instance.OnPlayBackButton_Click();
        NVisualLogger.Log("PRKR_end_ ContinueNext()");
        GAME_CONTROLLER.instance.interfacePanel.SetActive(true);
        GAME_CONTROLLER.instance.ShowButtons();
    }

    /// <summary>
    /// In normal mode, a video that is not ready only plays the locked sound. In test mode nothing
    /// happens when no interstitial is ready.
    /// </summary>
    public void PLayReward()
    {

        GameMenuCanvas.Instance.background.SetActive(false);
        if (!LevelSelect.TestRewardMode)
        {
            if (AMEvents.Ad.RewardedVideo.IsReady())
            {
                CustomeAnality.RewardVideoRequest();
                AMEvents.Ad.RewardedVideo.Show();
                MusicOff();
            }
            else
            {
                SoundPlayer.Instance.Play("menu_level_locked");
            }
        }
        else
        {
            if (AMEvents.Ad.Interstitial.IsReady())
            {
                CustomeInterstitial.instance.Show();
                MusicOff();
            }
        }
    }




    /// <summary>
    /// Declining ends the run through OrdinaryDeath and detaches the ad handlers, so a later close
    /// cannot start a continue.
    /// </summary>
    public void Cancel()
    {
        SoundPlayer.Instance.Play("menu_buy_fail");
        main.OrdinaryDeath();
        main.watchVideo = true;
        panel.SetActive(false);
        UnSubscribe();
    }

    void onSuccess(int temp)
    {
        success = true;
    }

    /// <summary>
    /// Continue is called on every close, whether or not Success fired. Both flags are cleared at
    /// once, before the delayed ContinueNext runs.
    /// </summary>
    void onClosed()
    {
        Handheld.Vibrate();
        closed = true;
        Continue();
        success = false;
        closed = false;
    }

    void Subscribe()
    {

        // Subscribe and UnSubscribe each read TestRewardMode when called, so its value must not
        // change between them or the wrong handlers are removed.
        if (!LevelSelect.TestRewardMode)
        {
            AMEvents.Ad.RewardedVideo.Closed += onClosed;
            AMEvents.Ad.RewardedVideo.Success += onSuccess;
        }
        else {
            AMEvents.Ad.Interstitial.Closed += onClosed;
        }
    }
    void UnSubscribe()
    {
        if (!LevelSelect.TestRewardMode)
        {
            AMEvents.Ad.RewardedVideo.Closed -= onClosed;
            AMEvents.Ad.RewardedVideo.Success -= onSuccess;
        }
        else
        {
            AMEvents.Ad.Interstitial.Closed -= onClosed;
        }
    }

    void OnDestroy()
    {
        NVisualLogger.Log("PRKR_Unsubscribe");
        UnSubscribe();
    }

    /// <summary>
    /// Muting zeroes both the player's Volume and the child AudioSource volume. MusicOn sets Volume
    /// to 0.7, restarts the source and sets its volume to half the user's music volume.
    /// </summary>
    void MusicOff()
    {
        if (MusicPlayer.Instance != null)
        {
            MusicPlayer.Instance.Volume = 0;
            if (MusicPlayer.Instance.GetComponentInChildren<AudioSource>() != null)
            {
                MusicPlayer.Instance.GetComponentInChildren<AudioSource>().volume = 0;
            }
        }
    }

    void MusicOn()
    {
        if (MusicPlayer.Instance != null)
        {
            MusicPlayer.Instance.Volume = 0.7f;
            if (MusicPlayer.Instance.GetComponentInChildren<AudioSource>() != null)
            {
                MusicPlayer.Instance.GetComponentInChildren<AudioSource>().Play();
                MusicPlayer.Instance.GetComponentInChildren<AudioSource>().volume = UserSettings.MusicVolume/2;
            }
        }
    }
}
