/*
 * Decides when to show interstitial and rewarded ads, and tells listeners whether a rewarded video
 * can be offered. OnEnable subscribes game and ad events to handlers. Start claims the single
 * instance and schedules Init one second later. Init copies percentages and timings from
 * CustomeBalance, then polls for CustomResourcesManager to hand it the interstitial period. Win
 * and lose events roll a percentage and call Show, which respects blockInterstitial and a block
 * window stamped in PlayerPrefs. The RewardTime timestamp is written when a rewarded video closes
 * and cleared when one is played; it gates reward offers by the wait seconds.
 */
using UnityEngine;
using System.Collections;
using System;

public class CustomeInterstitial : MonoBehaviour
{

    public static CustomeInterstitial instance;

    /// <summary>
    /// Copies of the CustomeBalance percentages, set in Init; until then they are 0, so every roll
    /// fails.
    /// </summary>
    public int ADSPercStoryWin;
    public int ADSPercStoryLose;
    public int ADSPercRunnerWin;
    public int ADSPercBonebreakerWin;


    int rnd;
    DateTime dt;
    DateTime dt2;
    int seconds;
    /// <summary>
    /// Reward cooldown in seconds; Init replaces the default of 60 with
    /// CustomeBalance.TimeWaitingForReward.
    /// </summary>
    float wait = 60;
    /// <summary>
    /// Seconds that interstitials are held back after the block timestamp; Init replaces the
    /// default only when a CustomeBalance instance exists.
    /// </summary>
    int blockTimeBetweenRewardAndInterstitial = 45;


    /// <summary>
    /// When true, Show does nothing, whatever the state of the block window.
    /// </summary>
    public static bool blockInterstitial = false;



    public delegate void ReadyRewardEvent(bool isReady);    
    /// <summary>
    /// Starts with an empty delegate, so the handlers can raise these events without a null check.
    /// </summary>
    public static event ReadyRewardEvent ReadyRewardCheck = delegate { };
    public delegate void ReadyReward2xEvent();
    public static event ReadyReward2xEvent ReadyReward2xCheck = delegate { };

    /// <summary>
    /// Handlers are attached here and removed in OnDisable because the events are static and would
    /// otherwise keep a reference to a disabled or destroyed component.
    /// </summary>
    void OnEnable()
    {
        Subscribe();
    }

    void OnDisable()
    {
        UnSubscribe();
    }

    void Subscribe()
    {
        // Closing the rate-us dialog is routed to StoryWin, so it can also trigger an interstitial
        // roll.
        GlobalControllerFR.CloseRateUsCheck += StoryWin;
        GlobalControllerFR.PlayRewardCheck += PlayReward;

        FREERUN_GAME.WinCheck_Event += StoryWin;
        FREERUN_GAME.LoseCheck += StoryLose;
        // A fail in the free-run game asks TestReward whether a rewarded video can be offered.
        FREERUN_GAME.FailCheck += TestReward;

        WinPanel.TestReward2xCheck += TestReward2x;

        AMEvents.Ad.RewardedVideo.Closed += ClosedReward;
        // A successful reward restarts the interstitial block window.
        AMEvents.Ad.RewardedVideo.Success += StartBlockTimeBetweenRewardAndInterstitial;
    }


    void UnSubscribe()
    {
        GlobalControllerFR.CloseRateUsCheck -= StoryWin;
        GlobalControllerFR.PlayRewardCheck -= PlayReward;

        FREERUN_GAME.WinCheck_Event -= StoryWin;
        FREERUN_GAME.LoseCheck -= StoryLose;
        FREERUN_GAME.FailCheck -= TestReward;

        WinPanel.TestReward2xCheck -= TestReward2x;

        AMEvents.Ad.RewardedVideo.Closed -= ClosedReward;
        AMEvents.Ad.RewardedVideo.Success -= StartBlockTimeBetweenRewardAndInterstitial;
    }

    // Use this for initialization
    void Start()
    {
        // Runs in Start, after OnEnable has already subscribed; a duplicate that destroys itself
        // here gets OnDisable and unsubscribes.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
            return;
        }

        // Waits one second before copying values from CustomeBalance.
        Invoke("Init", 1);
    }

    void Init()
    {
        // Percentage
        ADSPercBonebreakerWin = CustomeBalance.ADSPercBonebreakerWin;
        ADSPercRunnerWin = CustomeBalance.ADSPercRunnerWin;
        ADSPercStoryLose = CustomeBalance.ADSPercStoryLose;
        ADSPercStoryWin = CustomeBalance.ADSPercStoryWin;

        wait = CustomeBalance.TimeWaitingForReward;

        // Stamps the block start at init, so no interstitial shows until
        // blockTimeBetweenRewardAndInterstitial seconds have passed.
        FirstInitStartBlockTimeBetweenRewardAndInterstitial();



        // Block window after a reward, then InterstitialPeriod
        if (CustomeBalance.instance)
        {
            blockTimeBetweenRewardAndInterstitial = CustomeBalance.blockTimeBetweenRewardAndInterstitial;
        }
        StartCoroutine(SetInterstitialPeriod());
    }

    IEnumerator SetInterstitialPeriod()
    {
        // Retries every 0.5 seconds by starting a fresh coroutine until an object named
        // CustomResourcesManager exists, then writes the period once.
        if (GameObject.Find("CustomResourcesManager") != null)
        {
            GameObject.Find("CustomResourcesManager").GetComponent<CustomCode.CustomResourcesManager>().amEventsInterstitialDelay = CustomeBalance.InterstitialPeriod;
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(SetInterstitialPeriod());
        }
    }

    public void Show()
    {

        // Both the static flag and the block window must allow the show.
        if (!blockInterstitial && isBlockTimeBetweenRewardAndInterstitialOver())
        {
            // On a carrier or LAN connection, the ad is shown only when IsCommercialReady reports
            // true, and each show is logged through CustomeAnality.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                if (AMEvents.Ad.Interstitial.IsCommercialReady())
                {
                    AMEvents.Ad.Interstitial.Show();
                    CustomeAnality.InterstitialRequest();
                }
            }
            else
            {
                AMEvents.Ad.Interstitial.Show();
                CustomeAnality.InterstitialRequest();
            }
        }
    }

    public void StoryWin()
    {
        // Random.Range with ints excludes the upper bound, giving 0–99; with ADSPercStoryWin = 30,
        // rolls 0–29 call Show, about 30 percent of the time.
        rnd = UnityEngine.Random.Range(0, 100);

        if (rnd < ADSPercStoryWin)
        {
            Show();
        }
    }
    public void StoryLose()
    {
        rnd = UnityEngine.Random.Range(0, 100);

        if (rnd < ADSPercStoryLose)
        {
            Show();
        }
    }
    public void RunnerWin()
    {
        rnd = UnityEngine.Random.Range(0, 100);

        if (rnd < ADSPercRunnerWin)
        {
            Show();
        }
    }
    public void BonebreakerWin()
    {
        rnd = UnityEngine.Random.Range(0, 100);

        if (rnd < ADSPercBonebreakerWin)
        {
            Show();
        }
    }


    /// <summary>
    /// Raises ReadyRewardCheck exactly once, with true or false. It gives false when
    /// RewardAbilityAfterLose is off, when RewardTime is under wait seconds old, when offline or
    /// when no video is ready. For example, with wait 60 and a video closed 40 seconds ago, it
    /// gives false.
    /// </summary>
    void TestReward()
    {
        if (CustomeBalance.RewardAbilityAfterLose)
        {
            if (!PlayerPrefsHelper.HasKey("RewardTime"))
            {
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    if (AMEvents.Ad.RewardedVideo.IsReady())
                    {
                        ReadyRewardCheck(true);
                    }
                    else
                    {
                        ReadyRewardCheck(false);
                    }
                }
                else
                {
                    ReadyRewardCheck(false);
                }
            }

            else
            {
                // RewardTime is written with DateTime.Now.ToString and read back with
                // Convert.ToDateTime, both using the current culture.
                dt = Convert.ToDateTime(PlayerPrefsHelper.GetString("RewardTime", string.Empty));
                dt2 = DateTime.Now;
                seconds = (int)(dt2 - dt).TotalSeconds;

                if (seconds < wait)
                {
                    ReadyRewardCheck(false);
                }
                else
                {
                    if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                    {
                        if (AMEvents.Ad.RewardedVideo.IsReady())
                        {
                            ReadyRewardCheck(true);
                        }
                        else
                        {
                            ReadyRewardCheck(false);
                        }
                    }
                    else
                    {
                        ReadyRewardCheck(false);
                    }
                }
            }
        }
        else
        {
            ReadyRewardCheck(false);
        }
    }

    /// <summary>
    /// Makes the same cooldown and readiness checks as TestReward but ignores
    /// RewardAbilityAfterLose. It raises ReadyReward2xCheck only when all checks pass and never
    /// signals a not-ready state.
    /// </summary>
    void TestReward2x()
    {
        if (!PlayerPrefsHelper.HasKey("RewardTime"))
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                if (AMEvents.Ad.RewardedVideo.IsReady())
                {
                    ReadyReward2xCheck();
                }
            }
        }
        else
        {
            dt = Convert.ToDateTime(PlayerPrefsHelper.GetString("RewardTime", string.Empty));
            dt2 = DateTime.Now;
            seconds = (int)(dt2 - dt).TotalSeconds;

            // The cooldown passes at exactly wait seconds; in TestReward, anything under wait
            // fails.
            if (seconds >= wait)
            {
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    if (AMEvents.Ad.RewardedVideo.IsReady())
                    {
                        ReadyReward2xCheck();
                    }
                }
            }
        }
    }

    public void PlayReward()
    {
        // Clearing RewardTime removes the cooldown until ClosedReward stamps a new time.
        PlayerPrefsHelper.DeleteKey("RewardTime");
        AMEvents.Ad.RewardedVideo.Show();
        CustomeAnality.RewardVideoRequest();
    }


    void ClosedReward()
    {
        // Starts the reward cooldown that TestReward and TestReward2x check.
        PlayerPrefsHelper.SetString("RewardTime", DateTime.Now.ToString());
    }



    void FirstInitStartBlockTimeBetweenRewardAndInterstitial()
    {
        PlayerPrefsHelper.SetString("StartBlockTimeBetweenRewardAndInterstitial", DateTime.Now.ToString());
    }
    /// <summary>
    /// The int argument comes from the Success event signature and is ignored.
    /// </summary>
    void StartBlockTimeBetweenRewardAndInterstitial(int emptyReward)
    {
        PlayerPrefsHelper.SetString("StartBlockTimeBetweenRewardAndInterstitial", DateTime.Now.ToString());
    }
    bool isBlockTimeBetweenRewardAndInterstitialOver()
    {
        DateTime startTime = Convert.ToDateTime(PlayerPrefsHelper.GetString("StartBlockTimeBetweenRewardAndInterstitial", string.Empty));
        long seconds = (long)DateTime.Now.Subtract(startTime).TotalSeconds;
        // Strict comparison: with a 45-second window, 45 elapsed seconds still blocks and 46
        // allows.
        return(seconds > blockTimeBetweenRewardAndInterstitial);
    }


}
