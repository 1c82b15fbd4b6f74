/*
 * Runs one freerun session. Awake turns the stored "ChosenMode" value into one of the FRGameMode
 * cases, spawns the chosen character and sets up that mode's panels, counters and countdown.
 * During play it listens for trick, checkpoint, death, combo-factor, ad and purchase events, adds
 * trick points, counts checkpoints and ticks the timer through chained Invoke calls. From these it
 * decides between a win, a lose and a rewarded-video second chance. Most progress (score,
 * checkpoint counts, round numbers, experience) is kept in PlayerPrefsHelper keys rather than
 * fields, so this class's methods, the win panel and later scenes all read the same values.
 * Results leave through static events and GlobalControllerFR calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class FREERUN_GAME : MonoBehaviour
{
  /// <summary>
  /// Assigned in Awake, so it refers to the most recently awoken instance.
  /// </summary>
  public static FREERUN_GAME instance;

  [Header("Checkpoints panel")]
    [SerializeField]
    private GameObject UICheckpointsPanel;
    [SerializeField]
    private GameObject UICheckpointsBotPanel;
    [Header("Timer panel")]
    [SerializeField]
    private GameObject UITimerPanel;
    [SerializeField]
    private Text timerLabel;
    [SerializeField]
    private Image timerLabelBack;
    [SerializeField]
    private GameObject TimerLogo;
    [SerializeField]
    private GameObject LifeLogo;
    /// <summary>
    /// Remaining countdown seconds. UpdateTimer shows it, DecrementTimer lowers it by one per tick,
    /// and checkpoints, time penalties and Resurrect change it directly.
    /// </summary>
    [SerializeField]
    private int currentTime;

    [Header("ToContinue/ToFinal Win Buttons")]

    [Header("Start Windows")]
    [SerializeField]
    private GameObject[] startWindows;
    [SerializeField]
    private GameObject startWindowsTutor;

    [Header("Characters")]
    [SerializeField]
    private Transform[] Characters;
    private Transform playerTransform;
    /// <summary>
    /// Spawn transform for PlayerFirstSpawn. CheckpointsForCombos assigns its own start point
    /// during InitFreerunMode. Otherwise, while it is still null, it is looked up by the object
    /// name "StartCheckPoint".
    /// </summary>
    Transform startPoint;
    [HideInInspector]
    public Transform endPoint;

    [Header("Params Ignor Tricks")]
    public bool isNeedCheckingRecurringTrick;
    /// <summary>
    /// Base radius for the repeat check. TrickChange halves it for Cling and multiplies it by 100
    /// for JumpOnTheSpot.
    /// </summary>
    public float distToIgnorTrick;

    [Header("Scores For Tricks")]
    public int scoreForSlide;
    public int scoreForDive;
    public int scoreForFlip;
    public int scoreForJump0;
    public int scoreForJump1;
    public int scoreForJump2;
    public int scoreForCling;
    public int scoreForJumpDown;
    public int scoreForJumpOnTheSpot;

    [Header("Interface")]
    public Text scoreText;
    public Text scoreTempText;
    public Text checkpointText;
    public Text RoundLabel;
    public Text textTimeBonus;
    public GameObject whiteScreen;
    public GameObject iconInWinWindow;

    [Header("BotInterface")]
    [Header("Animation for scores and checkpoints")]
    public GameObject checkpointAnimation;
    public GameObject scoreAnimation;

    [Header("CheckpointsForRespawn")]
    public GameObject checkpointsForRespawn;

    public FRGameMode gameMode;
    [Header("--------SETTINS FOR MODES--------")]
    [Header("FOR FindCheckPointsMode")]
    public GameObject PointsForWin_FindCheckPointsMode;
    /// <summary>
    /// Stored as "FR_CheckpointMax" in this mode; CheckWin declares a win when the current count
    /// equals it.
    /// </summary>
    public int checkpointForWin_FindCheckPointsMode;
    /// <summary>
    /// Seconds granted by Resurrect in FindCheckPoints when the countdown has run out; the stored
    /// value is this plus one.
    /// </summary>
    public int timeUpForReward_FindCheckPointsMode;

    [Header("FOR ForScores")]
    public int scoresForWin;
    /// <summary>
    /// Time limit for round 0 in ForScores. Each later round adds timeLevelUp_ForScores.
    /// </summary>
    public int timeLevel_ForScores;
    public int scoresForWinUp;
    public int timeLevelUp_ForScores;
    public int timeUpForReward_ForScores;

    [Header("FOR CheckpointsForCombos")]
    public GameObject Checkpoints_CheckpointsForCombos;
    public Transform startPoint_CheckpointsForCombos;
    /// <summary>
    /// Initial combo required to activate a checkpoint in CheckpointsForCombos. It is copied to a
    /// stored key, and that copy rises during play.
    /// </summary>
    public int comboToActiveCheckpoint;
    public int timeLevel_CheckpointsForCombos;
    public int checkpointsForWin_CheckpointsForCombos;
    /// <summary>
    /// Number of activated checkpoints after which the required combo goes up by one; see
    /// Checkpoint_CheckpointsForCombos.
    /// </summary>
    public int incrementCombo;
    /// <summary>
    /// Seconds added to the countdown for each activated checkpoint; timeDown is subtracted when a
    /// checkpoint is touched without enough combo.
    /// </summary>
    public int timeUp_CheckpointsForCombos;
    public int timeDown_CheckpointsForCombos;
    public int timeUpForReward_CheckpointsForCombos;

    [Header("FOR CheckpointsForOneCombo")]
    public GameObject Checkpoints_CheckpointsForOneCombo;
    public int checkpointsForWin_CheckpointsForOneCombo;
    /// <summary>
    /// One track object per round of CheckpointsForOneCombo. Only the one indexed by the stored
    /// round is active, so the round must stay below tracks.Length.
    /// </summary>
    public GameObject[] tracks;

    [Header("FOR First mod with bot")]
    public GameObject botObjects;
    public GameObject interfaceBotScore;
    /// <summary>
    /// Animator float parameters that Win and Lose set to a random pose number. System.Random.Next
    /// excludes its upper bound, so the value runs from 1 to the count inclusive (1 to 5 here).
    /// </summary>
    private string keyWinAnim = "Win_Activate";
    private int animationCountWin = 5;
    private string keyLoseAnim = "Lose_Activate";
    private int animationCountLose = 5;
    public Transform checkPointBotPrefab;

    private int wait = 60;
    private List<GameObject> pointsFirst2 = new List<GameObject>();
    [Header("Bot")]
    public List<GameObject> botPrefab = new List<GameObject>();

    DateTime dt;
    DateTime dt2;
    private int seconds;
    private int currentPointSeconds;

    /// <summary>
    /// Starts far from typical level geometry, so the first distance measured in
    /// CheckingRecurringTrick is normally large and the first trick counts.
    /// </summary>
    Vector3 playerOldPosition = new Vector3(1000, 1000, 1000);
    /// <summary>
    /// Last trick that passed the repeat check. A new round of CheckpointsForOneCombo resets it to
    /// Normal so the first trick there differs from it.
    /// </summary>
    ActionEvents.Actions trickOld;
    /// <summary>
    /// Cleared by CheckingRecurringTrick when a trick is a repeat, which stops TrickChange from
    /// scoring it. If repeat checking is off, it keeps its current value.
    /// </summary>
    bool isTrickNew = true;
    bool isUseReward;
    /// <summary>
    /// Set when the player dies and cleared by Resurrect or ViewPlayer. PlayReward and
    /// SuccessReward use it to tell a death from a run-out countdown.
    /// </summary>
    bool isDead;
    private int _incrementCombo;
    /// <summary>
    /// Base points of the latest trick plus scoreLevelBonus, before the combo factor is applied.
    /// </summary>
    private float scoreTemp;
    /// <summary>
    /// Combo multiplier supplied by BonusControllerFR through NewFactor. As a float field it starts
    /// at 0, so tricks add nothing to FR_ScoreGlobal until a factor arrives.
    /// </summary>
    private float factor;

    /// <summary>
    /// Read in Awake after InitExperience has just written it, so it holds the value InitExperience
    /// sets.
    /// </summary>
    private float coefficientLevelUp;

    private TweenAlphaCanvas scoreTempAlpha;
    private TweenAlphaCanvas RoundLabelTweenAlpha;
    private TweenAlphaCanvas timerLabelBackTweenAlpha;
    private TweenAlphaCanvas whiteScreenTweenAlpha;
    private TweenScale timerLabelTweenScale;
    private TweenAlphaCanvas textTimeBonusTweenAlpha;

    /// <summary>
    /// Seconds between countdown ticks. DecrementTimer raises it by 8% per tick once ten or fewer
    /// seconds remain. Resurrect and each activated combo checkpoint set it back to 1.
    /// </summary>
    float deltaDecrementTimer = 1;

    private Animator m_Animator;

    /// <summary>
    /// Static, so it survives the scene reload started by SuccessReward in CheckpointsForOneCombo.
    /// InitFreerunMode then keeps FR_ScoreGlobal instead of zeroing it, and clears the flag.
    /// </summary>
    public static bool saveScores;

    /// <summary>
    /// InitFreerunMode maps stored ChosenMode pairs onto these: 0/4, 1/5, 2/6, 3/7 and 8/9 to the
    /// first five values. No ChosenMode value is mapped to Tutor there.
    /// </summary>
    public enum FRGameMode
    {
        FindCheckPoints = 0,
        ForScores = 1,
        CheckpointsForCombos = 2,
        CheckpointsForOneCombo = 3,
        RunWithBot = 4,
        Tutor = 5,
    }

    #region CallBackS
    /// <summary>
    /// Each static event below starts with an empty lambda, so raising it with no subscribers does
    /// not throw.
    /// </summary>
    public delegate void ScoretEvent(float scoreCheck);
    public delegate void FailEvent();
    public delegate void RestartPlayerEvent();
    public delegate void WinEvent();
    public delegate void LoseEvent();
    public delegate void CheckpointEvent();
    public delegate void TrickEvent();
    public delegate void ResurrectEvent();
    public delegate void ZeroComboEvent();
    public delegate void RateUsEvent();
    public delegate void FinishTutorEvent();
    public delegate void NormalCameraEvent();
    public static event ViewPlayerInTheEndEvent ViewPlayerInTheEndCheck = (_trasformCamera, _isBot) => { };
    public delegate void ViewPlayerInTheEndEvent(Transform _trasformCamera, bool _isBot);
    public static event NormalCameraEvent NormalCameraCheck = () => { };
    public static event RestartPlayerEvent RestartPlayerCheck = () => { };
    public static event ZeroComboEvent ZeroComboCheck = () => { };
    public delegate void NewComboEvent(int NewCombo);
    public static event NewComboEvent NewComboCheck = (_) => { };

    public static event FailEvent FailCheck = () => { };
    public delegate void TestReward2xEvent();
    public static event TestReward2xEvent TestReward2xCheck = () => { };
    public static event CheckpointEvent CheckpointCheck = () => { };
    public static event RateUsEvent RateUsCheck = () => { };
    public static event WinEvent WinCheck_Event = () => { };
    public static event LoseEvent LoseCheck = () => { };
    public static event ResurrectEvent ResurrectCheck = () => { };
    public static event ScoretEvent ScoreCheck = (_) => { };
    public static event TrickEvent TrickCheck = () => { };
    public static event TEstEvent Test = (_) => { };
    public static event FinishTutorEvent FinishTutor = () => { };
    public static event WinModesEvent WinModes = (_) => { };
    public delegate void TEstEvent(int test);
    public delegate void WinModesEvent(FRGameMode mode);
    #endregion

    /// <summary>
    /// Sends exit analytics for the current mode when the app quits, as OnMenuButton_Click does. In
    /// CheckpointsForOneCombo the stored round is reset to 1, and in RunWithBot the "RandomBot" key
    /// is deleted.
    /// </summary>
    void OnApplicationQuit()
    {
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                CustomeAnality.OnExitFreerun_Scores_Time_and_Checkpoints(PlayerPrefsHelper.GetFloat("FR_ScoreGlobal"), PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"));
                break;
            case FRGameMode.ForScores:
                CustomeAnality.OnFreerunGameOfGlassesExit(PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" + PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round") + 1);
                break;
            case FRGameMode.CheckpointsForCombos:
                CustomeAnality.OnFreerunChecpointsForComboExit(PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"), PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"));
                break;
            case FRGameMode.CheckpointsForOneCombo:
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
                NVisualLogger.Log("Round = 1 on OnApplicationQuit");
                CustomeAnality.OnFreerunChecpointsForOneComboExit(PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent"));
                break;
            case FRGameMode.RunWithBot:
                CustomeAnality.OnFreerunRunWithBotExit();
                PlayerPrefsHelper.DeleteKey("RandomBot");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Subscriptions follow the enabled state, so a disabled instance receives no game or ad
    /// callbacks.
    /// </summary>
    void OnEnable()
    {
        Subscribe();
    }
    void OnDisable()
    {
        UnSubscribe();
    }
    /// <summary>
    /// Connects ad, purchase, checkpoint, combo-factor, trick, death and win-panel events to this
    /// instance. Test is routed to SuccessReward so TestInvoke can simulate a finished rewarded
    /// video.
    /// </summary>
    void Subscribe()
    {
        UnityIAPShop.BuyInapp += UnityIAPShop_BuyInapp;
        AMEvents.Ad.RewardedVideo.Success += SuccessReward;
        AMEvents.Ad.CrossClicked += BuyAds;
        AMEvents.Ad.Interstitial.Impression += CustomePause;
        CustomeInterstitial.ReadyRewardCheck += ViewReward;
        GlobalControllerFR.PlayRewardCheck += PlayReward;

        PointForWin.CheckPoint += Checkpoint_FindCheckPoints;
        PointForWin_ModeCombo.CheckPoint += Checkpoint_CheckpointsForCombos;
        PointForWin_ModeCheckpointsForCombo.CheckPoint += Checkpoint_CheckpointsForOneCombo;

        BonusControllerFR.factorCheck += NewFactor;
        ActionEvents.ScoringChecking += TrickChange;

        ThirdPersonCharacter.DeadOrAlive += ActiveLose;

        GlobalControllerFR.CloseRewardWindowCheck += Lose;

        Test += SuccessReward;

        //Win Panel
        WinPanel.OnMenuButton_Check += OnMenuButton_Click;
        WinPanel.OnToContinue_Check += OnToContinue_Click;
        WinPanel.OnToFinal_Check += OnToFinal_Click;
        WinPanel.OnRestart_Check += OnRestartButton_Click;
    }
    /// <summary>
    /// Removes exactly the handlers Subscribe added, so enabling again does not register them
    /// twice.
    /// </summary>
    void UnSubscribe()
    {
        UnityIAPShop.BuyInapp -= UnityIAPShop_BuyInapp;
        AMEvents.Ad.RewardedVideo.Success -= SuccessReward;
        AMEvents.Ad.CrossClicked -= BuyAds;
        AMEvents.Ad.Interstitial.Impression -= CustomePause;
        CustomeInterstitial.ReadyRewardCheck -= ViewReward;
        GlobalControllerFR.PlayRewardCheck -= PlayReward;

        PointForWin.CheckPoint -= Checkpoint_FindCheckPoints;
        PointForWin_ModeCombo.CheckPoint -= Checkpoint_CheckpointsForCombos;
        PointForWin_ModeCheckpointsForCombo.CheckPoint -= Checkpoint_CheckpointsForOneCombo;

        BonusControllerFR.factorCheck -= NewFactor;
        ActionEvents.ScoringChecking -= TrickChange;

        ThirdPersonCharacter.DeadOrAlive -= ActiveLose;

        GlobalControllerFR.CloseRewardWindowCheck -= Lose;

        Test -= SuccessReward;

        //Win Panel
        WinPanel.OnMenuButton_Check -= OnMenuButton_Click;
        WinPanel.OnToContinue_Check -= OnToContinue_Click;
        WinPanel.OnToFinal_Check -= OnToFinal_Click;
        WinPanel.OnRestart_Check -= OnRestartButton_Click;
    }

    /// <summary>
    /// Raises Test, which reaches SuccessReward with a dummy argument.
    /// </summary>
    void ActivateTestEvent()
    {
        Test(0);
    }

    /// <summary>
    /// Simulates a rewarded-video success five seconds later. It only has an effect if the game is
    /// then in the Reward state.
    /// </summary>
    public void TestInvoke()
    {
        Invoke("ActivateTestEvent", 5);
    }

    /// <summary>
    /// Starts buying product 0 only when the device reports carrier-data or LAN reachability;
    /// otherwise the click does nothing.
    /// </summary>
    void BuyAds()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            UnityIAPShop.Instance.BuyNonConsumable(0);
            CustomeAnality.inapp_start(0);
        }
    }
    /// <summary>
    /// Purchase completion callback; only product id 0 turns off ads here.
    /// </summary>
    void UnityIAPShop_BuyInapp(int id)
    {
        if (id == 0)
            BuyINAPPAds();
    }
    /// <summary>
    /// Hides the banner, plays the buy sound and stores "NoAds" = 1 for other code to read.
    /// </summary>
    public void BuyINAPPAds()
    {
        AMEvents.Ad.Banner.DisableAd();
        SoundPlayer.Instance.Play("menu_buy", 1f);
        PlayerPrefsHelper.SetInt("NoAds", 1);
        CustomeAnality.inapp_success(0);
    }

    public void BuyFail()
    {
        CustomeInterstitial.instance.Show();
        CustomeAnality.inapp_fail(0);
    }

    /// <summary>
    /// An interstitial impression during play pauses the game through the same path as the pause
    /// button.
    /// </summary>
    void CustomePause()
    {
        if (GlobalControllerFR.Instance.State == GlobalControllerFR.GlobalControllerFRState.Play)
            GlobalControllerFR.Instance.OnPauseButton_Click();
    }

    /// <summary>
    /// The order matters. InitBalance must fill the balance fields before InitFreerunMode copies
    /// them into stored keys, and InitFreerunMode may set startPoint before PlayerFirstSpawn uses
    /// it. ViewCheckpoint needs the mode, and so the right counter keys, to be known first.
    /// </summary>
    void Awake()
    {
        instance = this;
        InitBalance();
        InitExperience();
        InitFreerunMode();
        if (endPoint == null)
            endPoint = GameObject.Find("EndPoint").transform;
        PlayerFirstSpawn();
        ViewCheckpoint();

        // TrickChange compares incoming animators against this one, so only tricks of the object
        // tagged Player when Awake runs are scored.
        m_Animator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();

        coefficientLevelUp = PlayerPrefsHelper.GetFloat("CoefficientLevelUp");
    }
    /// <summary>
    /// Writes fixed experience rewards and level settings every time the scene awakes, overwriting
    /// stored values. It also clears "ExperienceForWinCommon" so that only a win in this session
    /// sets it.
    /// </summary>
    void InitExperience()
    {
        PlayerPrefsHelper.SetInt("ExperienceForWinCommon", 0);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForEasyBot", 100);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForMediumBot", 200);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForHardBot", 300);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForVeryHardBot", 400);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForFindCheckpointsMode", 500);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForScoresMode", 100);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForCheckpointsForCombosMode", 500);
        PlayerPrefsHelper.SetInt("ExperienceForWin_ForCheckpointsForOneComboMode", 500);
        PlayerPrefsHelper.SetInt("ExperienceForNextLevel", 1000);
        PlayerPrefsHelper.SetInt("MaxLevel", 15);
        PlayerPrefsHelper.SetInt("ExperienceForLevel", 0);
        PlayerPrefsHelper.SetFloat("CoefficientLevelUp", 1.2f);

    }
    /// <summary>
    /// Does nothing without a CustomeBalance instance. Only locations 0 and 1 are handled; other
    /// locations keep the inspector values. It covers only the ForScores and CheckpointsForCombos
    /// settings.
    /// </summary>
    void InitBalance()
    {
        if (CustomeBalance.instance)
        {
            switch (PlayerPrefsHelper.GetInt("ChosenLocation"))
            {
                case 0:
                    scoresForWin = CustomeBalance.ScoresForWin;
                    timeLevel_ForScores = CustomeBalance.TimeLevel_ForScores;
                    scoresForWinUp = CustomeBalance.ScoresForWinUp;
                    timeLevelUp_ForScores = CustomeBalance.TimeLevelUp_ForScores;
                    timeUpForReward_ForScores = CustomeBalance.TimeUpForReward_ForScores;

                    comboToActiveCheckpoint = CustomeBalance.ComboToActiveCheckpoint;
                    timeLevel_CheckpointsForCombos = CustomeBalance.TimeLevel_CheckpointsForCombos;
                    incrementCombo = CustomeBalance.IncrementCombo;
                    timeUp_CheckpointsForCombos = CustomeBalance.TimeUp;
                    timeDown_CheckpointsForCombos = CustomeBalance.TimeDown;
                    timeUpForReward_CheckpointsForCombos = CustomeBalance.TimeUpForReward_CheckpointsForCombos;
                    break;
                case 1:
                    scoresForWin = CustomeBalance.ScoresForWin1;
                    timeLevel_ForScores = CustomeBalance.TimeLevel_ForScores1;
                    scoresForWinUp = CustomeBalance.ScoresForWinUp1;
                    timeLevelUp_ForScores = CustomeBalance.TimeLevelUp_ForScores1;
                    timeUpForReward_ForScores = CustomeBalance.TimeUpForReward_ForScores1;

                    comboToActiveCheckpoint = CustomeBalance.ComboToActiveCheckpoint1;
                    timeLevel_CheckpointsForCombos = CustomeBalance.TimeLevel_CheckpointsForCombos1;
                    incrementCombo = CustomeBalance.IncrementCombo1;
                    timeUp_CheckpointsForCombos = CustomeBalance.TimeUp1;
                    timeDown_CheckpointsForCombos = CustomeBalance.TimeDown1;
                    timeUpForReward_CheckpointsForCombos = CustomeBalance.TimeUpForReward_CheckpointsForCombos1;

                    break;
            }
        }
    }
    /// <summary>
    /// Shows or hides both bot-related panels together; only RunWithBot turns them on.
    /// </summary>
    void SetBotUIActive(bool active)
    {
        interfaceBotScore.SetActive(active);
        UICheckpointsBotPanel.SetActive(active);
    }
    /// <summary>
    /// Caches the tween components, clears the per-session trick experience and checkpoint counter,
    /// and then configures exactly one mode branch based on "ChosenMode". Any other ChosenMode
    /// value leaves gameMode at its inspector value with only the common setup done.
    /// </summary>
    void InitFreerunMode()
    {

        scoreTempAlpha = scoreTempText.GetComponent<TweenAlphaCanvas>();
        timerLabelTweenScale = timerLabel.GetComponent<TweenScale>();
        timerLabelBackTweenAlpha = timerLabelBack.GetComponent<TweenAlphaCanvas>();
        textTimeBonusTweenAlpha = textTimeBonus.GetComponent<TweenAlphaCanvas>();
        whiteScreenTweenAlpha = whiteScreen.GetComponent<TweenAlphaCanvas>();
        RoundLabelTweenAlpha = RoundLabel.GetComponent<TweenAlphaCanvas>();

        timerLabelBack.enabled = false;
        timerLabelBackTweenAlpha.enabled = false;
        scoreTempText.text = string.Empty;
        PlayerPrefsHelper.SetInt("ExperienceForTricks", 0);
        PlayerPrefsHelper.SetInt("FR_CheckpointCurrent", 0);

        textTimeBonus.text = string.Empty;

        // Hidden by default; only the CheckpointsForCombos branch turns it back on.
        Checkpoints_CheckpointsForCombos.SetActive(false);
        if (PlayerPrefsHelper.GetInt("ChosenMode") == 0 || PlayerPrefsHelper.GetInt("ChosenMode") == 4)
        {
            gameMode = FRGameMode.FindCheckPoints;
            PlayerPrefsHelper.SetBool("ChosenMode_" + PlayerPrefsHelper.GetInt("ChosenMode") +
                "_FirstStart", true);
            PlayerPrefsHelper.SetFloat("FR_ScoreGlobal", 0f);
            scoreText.text = string.Empty + PlayerPrefsHelper.GetFloat("FR_ScoreGlobal");
            startWindows[0].SetActive(true);
            PointsForWin_FindCheckPointsMode.SetActive(true);

            PlayerPrefsHelper.SetInt("FR_CheckpointMax", checkpointForWin_FindCheckPointsMode);
            UITimerPanel.SetActive(false);
            checkpointAnimation.SetActive(true);
            checkpointsForRespawn.SetActive(true);
            SetBotUIActive(false);
            CustomeAnality.Freerun_Start();
        }
        else if (PlayerPrefsHelper.GetInt("ChosenMode") == 1 || PlayerPrefsHelper.GetInt("ChosenMode") == 5)
        {
            // Round-scaled target and time. Example: scoresForWin 1000, scoresForWinUp 500 and
            // stored round 2 give a target of 1000 + 2×500 = 2000. The time limit grows the same
            // way with timeLevelUp_ForScores.
            gameMode = FRGameMode.ForScores;
            PlayerPrefsHelper.SetBool("ChosenMode_" + PlayerPrefsHelper.GetInt("ChosenMode") +
                "_FirstStart", true);
            startWindows[1].SetActive(true);
            checkpointsForRespawn.SetActive(true);
            UICheckpointsPanel.SetActive(false);
            // The checkpoint panel is hidden in this mode, so the timer panel takes its screen
            // position.
            UITimerPanel.transform.position = UICheckpointsPanel.transform.position;
            SetBotUIActive(false);

            PlayerPrefsHelper.SetInt("FR_ScoresMode_ScoresForWin", scoresForWin + PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_"+
                                                                                                            PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round") * scoresForWinUp);
            PlayerPrefsHelper.SetInt("FR_ScoresMode_TimeLevel", timeLevel_ForScores + PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" +
                                                                                                                PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round") * timeLevelUp_ForScores);
            currentTime = PlayerPrefsHelper.GetInt("FR_ScoresMode_TimeLevel");
            PlayerPrefsHelper.SetFloat("FR_ScoreGlobal", 0f);
            scoreText.text = PlayerPrefsHelper.GetFloat("FR_ScoreGlobal") + "/" + PlayerPrefsHelper.GetInt("FR_ScoresMode_ScoresForWin");
            scoreTempText.text = string.Empty;
            scoreAnimation.SetActive(true);
            UITimerPanel.SetActive(true);
            // Shows the starting time at once; ActivateTimer then schedules the first tick after
            // deltaDecrementTimer seconds.
            UpdateTimer();
            ActivateTimer();
            // The stored round counts from 0, so the label shows round + 1. The label starts fully
            // transparent until its alpha tween runs.
            RoundLabel.text = string.Format(Localizator.Localize("[parkour_4]"), (PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" + PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round") + 1));
            RoundLabel.color = new Color(1f, 1f, 1f, 0f);
            RoundLabel.gameObject.SetActive(true);
            CustomeAnality.Freerun_game_of_glasses_Start();
        }
        else if (PlayerPrefsHelper.GetInt("ChosenMode") == 2 || PlayerPrefsHelper.GetInt("ChosenMode") == 6)
        {
            gameMode = FRGameMode.CheckpointsForCombos;
            PlayerPrefsHelper.SetBool("ChosenMode_" + PlayerPrefsHelper.GetInt("ChosenMode") +
                "_FirstStart", true);
            PlayerPrefsHelper.SetFloat("FR_ScoreGlobal", 0f);
            scoreText.text = string.Empty + PlayerPrefsHelper.GetFloat("FR_ScoreGlobal");
            startWindows[2].SetActive(true);
            currentTime = timeLevel_CheckpointsForCombos;
            Checkpoints_CheckpointsForCombos.SetActive(true);
            UITimerPanel.SetActive(true);
            checkpointAnimation.SetActive(true);
            checkpointsForRespawn.SetActive(true);
            PlayerPrefsHelper.SetInt("FR_CheckpointMax", checkpointsForWin_CheckpointsForCombos);
            PlayerPrefsHelper.SetInt("FR_CheckpointComboMode_timeUp", timeUp_CheckpointsForCombos);
            PlayerPrefsHelper.SetInt("FR_CheckpointComboMode_timeDown", timeDown_CheckpointsForCombos);
            PlayerPrefsHelper.SetInt("FR_ScoresMode_ComboToActiveCheckpoint", comboToActiveCheckpoint);
            // Counts activated checkpoints toward the next rise in the required combo.
            _incrementCombo = 0;
            startPoint = startPoint_CheckpointsForCombos;
            SetBotUIActive(false);
     

            UpdateTimer();
            ActivateTimer();
            CustomeAnality.Freerun_checkpoints_for_combo_Start();
        }
        else if (PlayerPrefsHelper.GetInt("ChosenMode") == 3 ||
            PlayerPrefsHelper.GetInt("ChosenMode") == 7)
        {
            gameMode = FRGameMode.CheckpointsForOneCombo;

            // Announces a zero combo at the start of this mode before any trick is made.
            ZeroComboCheck();
            checkpointAnimation.SetActive(true);
            // A scene reload after a rewarded video sets saveScores, so the score carried from
            // before the reload is kept once and the flag is cleared.
            if (!saveScores)
            {
                PlayerPrefsHelper.SetFloat("FR_ScoreGlobal", 0f);
            }
            else
            {
                saveScores = false;
            }
            scoreText.text = string.Empty + PlayerPrefsHelper.GetFloat("FR_ScoreGlobal");
            PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_CheckpointMax", checkpointsForWin_CheckpointsForOneCombo);
            PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent", 0);
            scoreTempText.text = string.Empty;
            textTimeBonus.text = string.Empty;
            scoreTempAlpha = scoreTempText.GetComponent<TweenAlphaCanvas>();
            timerLabelTweenScale = timerLabel.GetComponent<TweenScale>();
            Debug.Log("FirstStart = " + PlayerPrefsHelper.GetInt("FirstStart"));
            // A stored "FirstStart" of 1 starts a normal session at the stored round. Any other
            // value starts the tutorial at round 0, using the tutorial start window if one is
            // assigned.
            if (PlayerPrefsHelper.GetInt("FirstStart") == 1)
            {
                PlayerPrefsHelper.SetBool("ChosenMode_" + PlayerPrefsHelper.GetInt("ChosenMode") +
                    "_FirstStart", true);
                RoundLabel.text = string.Format(Localizator.Localize("[parkour_4]"), PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round"));
                Debug.Log("!!!!!");
                startWindows[3].SetActive(true);
            }
            else
            {
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 0);
                NVisualLogger.Log("Round = 0 on InitFreerunMode");
                RoundLabel.text = Localizator.Localize("[tutorial]");

                if (startWindowsTutor)
                {
                    startWindowsTutor.SetActive(true);
                }
                else
                {
                    startWindows[3].SetActive(true);
                }
            }
            Checkpoints_CheckpointsForOneCombo.SetActive(true);
            // All tracks are deactivated first so that only the current round's track stays
            // active.
            for (int i = 0; i < tracks.Length; i++)
            {
                tracks[i].SetActive(false);
            }
            tracks[PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round")].SetActive(true);
            UITimerPanel.SetActive(false);
            SetBotUIActive(false);
            RoundLabel.gameObject.SetActive(true);
            RoundLabel.color = new Color(1f, 1f, 1f, 0f);
            CustomeAnality.Freerun_checkpoints_for_one_combo_Start();
        }
        else if (PlayerPrefsHelper.GetInt("ChosenMode") == 8 ||
            PlayerPrefsHelper.GetInt("ChosenMode") == 9)
        {
            // The bot race uses none of the checkpoint UI or respawn points, and shows the bot
            // score and checkpoint panels instead.
            gameMode = FRGameMode.RunWithBot;
            PlayerPrefsHelper.SetBool("ChosenMode_" + PlayerPrefsHelper.GetInt("ChosenMode") +
                 "_FirstStart", true);
            PlayerPrefsHelper.SetFloat("FR_ScoreGlobal", 0f);
            scoreText.text = string.Empty + PlayerPrefsHelper.GetFloat("FR_ScoreGlobal");
            startWindows[4].SetActive(true);
            UITimerPanel.SetActive(false);

            checkpointAnimation.SetActive(false);
            checkpointsForRespawn.SetActive(false);
            UICheckpointsPanel.SetActive(false);
            SetBotUIActive(true);

            botObjects.SetActive(true);

            CustomeAnality.Freerun_run_with_bot_Start();
        }
    }

    /// <summary>
    /// Starts the countdown chain: each DecrementTimer call schedules the next one.
    /// </summary>
    void ActivateTimer()
    {
        Invoke("DecrementTimer", deltaDecrementTimer);
    }
    void PlayerFirstSpawn()
    {
        if (startPoint == null)
            startPoint = GameObject.Find("StartCheckPoint").transform;
        // The character prefab is chosen by the stored "ChosenCharacter" index, which must be
        // within Characters.
        playerTransform = Instantiate
        (
            Characters[PlayerPrefsHelper.GetInt("ChosenCharacter")],
            startPoint.position,
            startPoint.rotation
        );
    }
    /// <summary>
    /// Ends a run visually. A dead player is first marked alive and ResurrectCheck is raised. The
    /// character is then placed 0.5 units above endPoint with its rotation, and player control and
    /// forward motion are stopped. The camera is handed endPoint's first child as its target, so
    /// endPoint needs at least one child.
    /// </summary>
    void ViewPlayer()
    {
        if (isDead)
        {
            isDead = false;
            ResurrectCheck();
            Debug.LogError("dead");
        }
        playerTransform.position = endPoint.position + Vector3.up * 0.5f;
        playerTransform.rotation = endPoint.rotation;
        Transform forCamera = endPoint.GetChild(0);

        whiteScreenTweenAlpha.enabled = true;
        whiteScreenTweenAlpha.ResetToBeginning();

        playerTransform.GetComponent<ThirdPersonUserControl>().enabled = false;
        m_Animator.SetFloat("Forward", 0);

        RestartPlayerCheck();
        ViewPlayerInTheEndCheck(forCamera, false);
    }
    /// <summary>
    /// Stores the combo multiplier used by TrickChange and ViewScore. In CheckpointsForOneCombo a
    /// factor of exactly 0 ends the attempt by opening the reward window through TestReward.
    /// </summary>
    void NewFactor(float _factor)
    {
        factor = _factor;
        if (gameMode == FRGameMode.CheckpointsForOneCombo && factor == 0)
            TestReward();
    }
    void Start()
    {
        // Replaces the reference from PlayerFirstSpawn with whatever object is tagged Player at
        // Start.
        playerTransform = GameObject.FindWithTag("Player").transform;
        if (gameMode == FRGameMode.CheckpointsForCombos)
        {
            // Publishes the initial combo requirement so listeners can show it from the start.
            NewComboCheck(comboToActiveCheckpoint);
        }
        else if (gameMode == FRGameMode.CheckpointsForOneCombo)
        {
            TrickCheck();
        }
        // Records the wall-clock start used by Freerun_PlayTime for the best time.
        Freerun_StartTimer();
    }
    /// <summary>
    /// Reacts only to the player's character. The reward window opens two seconds later so the
    /// death can play out. CheckpointsForOneCombo schedules nothing here.
    /// </summary>
    public void ActiveLose(Character.Identification ident, bool isDeath, Transform trans)
    {
        if (ident == Character.Identification.Player)
        {
            isDead = true;
            if (gameMode != FRGameMode.CheckpointsForOneCombo)
                Invoke("TestReward", 2);
        }
    }
    /// <summary>
    /// Opens the second-chance window with the remaining time and raises FailCheck, but only while
    /// the game is in the Play state. A second call after the state has changed therefore does
    /// nothing.
    /// </summary>
    void TestReward()
    {
        if (GlobalControllerFR.Instance.State == GlobalControllerFR.GlobalControllerFRState.Play)
        {
            GlobalControllerFR.Instance.InitActualRewardWindow(currentTime);
            FailCheck();
        }
    }
    /// <summary>
    /// When a rewarded video is ready the reward is offered; otherwise the run ends as a loss
    /// straight away.
    /// </summary>
    void ViewReward(bool isReady)
    {
        if (isReady)
        {
            GlobalControllerFR.Instance.OnReward();
        }
        else
        {
            Lose();
            NVisualLogger.Log("Round: Lose on ViewReward");
        }
    }
    void LoseSound()
    {
        // Random.Range with int arguments excludes the maximum, so one of the five clips is
        // chosen.
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                SoundPlayer.Instance.Play("i_dare_you2", 1f);
                break;
            case 1:
                SoundPlayer.Instance.Play("my_grandma_could_do_better", 1f);
                break;
            case 2:
                SoundPlayer.Instance.Play("is_that_all_youve_got", 1f);
                break;
            case 3:
                SoundPlayer.Instance.Play("not_even_close", 1f);
                break;
            case 4:
                SoundPlayer.Instance.Play("what_you_are_out_of_breath", 1f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Raises LoseCheck and plays a taunt, then sends mode analytics. In CheckpointsForOneCombo the
    /// stored round is reset to 1. After a random lose pose, ViewPlayer shows the player at the end
    /// point and GlobalControllerFR is told the run was lost.
    /// </summary>
    public void Lose()
    {
        LoseCheck();
        LoseSound();
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                CustomeAnality.freerun_end();
                break;
            case FRGameMode.ForScores:
                CustomeAnality.freerun_game_of_glasses_end(currentTime);
                break;
            case FRGameMode.CheckpointsForCombos:
                CustomeAnality.freerun_checkpoint_for_combo_end(PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"));
                break;
            case FRGameMode.CheckpointsForOneCombo:
                CustomeAnality.freerun_checkpoint_for_one_combo_end(PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round"));
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
                NVisualLogger.Log("Round = 1 on Lose()");
                break;
            case FRGameMode.RunWithBot:
                CustomeAnality.run_with_bot_lose();
                break;
            default:
                break;
        }
        m_Animator.SetFloat(keyLoseAnim, new System.Random().Next(1, animationCountLose + 1));

        ViewPlayer();
        GlobalControllerFR.Instance.OnLost();
    }
    /// <summary>
    /// Ignores any animator except the player's. It sets scoreTemp from the action's base points
    /// and optionally runs the repeat check. An action with no case leaves scoreTemp at its
    /// previous value.
    /// </summary>
    void TrickChange(Animator _animator, ActionEvents.Actions action)
    {
        if (_animator.GetInstanceID() != m_Animator.GetInstanceID())
            return;
        switch (action)
        {
            case ActionEvents.Actions.Dive:
                scoreTemp = scoreForDive;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.JumpTrick0:
                scoreTemp = scoreForJump0;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.JumpTrick1:
                scoreTemp = scoreForJump1;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.JumpTrick2:
                scoreTemp = scoreForJump2;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.Slide:
                scoreTemp = scoreForSlide;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.Flip:
                scoreTemp = scoreForFlip;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.Cling:
                scoreTemp = scoreForCling;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick / 2f);
                break;
            case ActionEvents.Actions.JumpDown:
                scoreTemp = scoreForJumpDown;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick);
                break;
            case ActionEvents.Actions.JumpOnTheSpot:
                scoreTemp = scoreForJumpOnTheSpot;
                if (isNeedCheckingRecurringTrick)
                    CheckingRecurringTrick(action, distToIgnorTrick * 100);
                break;
            default:
                break;
        }

        // The level bonus is added before the factor. Example: a flip worth 50 with bonus 10 gives
        // scoreTemp 60, and a factor of 1.5 adds 90 to FR_ScoreGlobal.
        scoreTemp += scoreLevelBonus;

        // A trick flagged as a repeat stops here, so it adds no score and no experience.
        if (!isTrickNew)
            return;

        if (action != ActionEvents.Actions.Normal)
        {
            // With a score animation present, ScoreCheck starts it and the popup text waits one
            // second for it; otherwise the popup appears almost at once.
            if (ScoreAnimation.instance)
            {
                ScoreCheck(scoreTemp);
                Invoke("ViewScore", 1);
            }
            else
            {
                Invoke("ViewScore", 0.01f);
            }

            // Experience uses the unmultiplied points, while FR_ScoreGlobal gets the factor-scaled
            // points truncated to an int.
            PlayerPrefsHelper.SetInt("ExperienceForTricks", PlayerPrefsHelper.GetInt("ExperienceForTricks") + (int)scoreTemp);
            PlayerPrefsHelper.SetFloat("FR_ScoreGlobal", PlayerPrefsHelper.GetFloat("FR_ScoreGlobal") + (int)(scoreTemp * factor));
            // Only ForScores can be won by score; the other modes check for a win from their
            // checkpoint handlers.
            if (gameMode == FRGameMode.ForScores)
                CheckWin();
        }
    }
    /// <summary>
    /// A repeat is the same action as the last counted trick within the given distance of where
    /// that trick happened. Repeats show a red "+ 0" and leave trickOld and the stored position
    /// unchanged. The radius is therefore measured from the last counted trick, not from the last
    /// attempt.
    /// </summary>
    void CheckingRecurringTrick(ActionEvents.Actions trickNew, float _distToIgnorTrick)
    {
        float dist = Vector3.Distance(playerTransform.position, playerOldPosition);
        if (trickNew == trickOld && dist < _distToIgnorTrick)
        {
            isTrickNew = false;

            scoreTempAlpha.enabled = true;
            scoreTempAlpha.ResetToBeginning();

            if (scoreTempText.color != Color.red)
                scoreTempText.color = Color.red;
            scoreTempText.text = " + " + 0;



            return;
        }
        else
        {
            trickOld = trickNew;
            playerOldPosition = playerTransform.position;
            isTrickNew = true;
            TrickCheck();
        }
    }
    /// <summary>
    /// Checks the current mode's win condition and starts the win sequence through ActiveWin.
    /// </summary>
    void CheckWin()
    {
        if (gameMode == FRGameMode.ForScores)
        {
            // IsInvoking("Win") skips this while a win is already scheduled by ActiveWin's
            // one-second delay, so the round counter is raised only once per win.
            if (PlayerPrefsHelper.GetFloat("FR_ScoreGlobal") >= PlayerPrefsHelper.GetInt("FR_ScoresMode_ScoresForWin") && !IsInvoking("Win"))
            {
                ActiveWin();
                // Moves this location's ForScores round on by one, so the next session's target
                // and time limit are higher and Win's experience uses the new round number.
                PlayerPrefsHelper.SetInt("FR_ScoresMode_Loc_"+PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round",
                    PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" + PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round") + 1);
            }
        }
        else if (gameMode == FRGameMode.CheckpointsForCombos)
        {
            if (PlayerPrefsHelper.GetInt("FR_CheckpointCurrent") >= PlayerPrefsHelper.GetInt("FR_CheckpointMax"))
            {
                StopTimer();
                ActiveWin();
            }
        }
        else if (gameMode == FRGameMode.CheckpointsForOneCombo)
        {
            if (PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent")
                == PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointMax"))
            {
                ZeroComboCheck();
                SoundPlayer.Instance.Play("Parcour Win Final", 1f);
                // Example with three tracks: finishing rounds 0 and 1 moves to the next round, and
                // finishing round 2 wins the mode.
                if (PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round") < tracks.Length - 1)
                {
                    NextRound_CheckpointsForOneCombo();
                }
                else
                    ActiveWin();
            }
        }
        else if (gameMode == FRGameMode.FindCheckPoints)
        {
            if (PlayerPrefsHelper.GetInt("FR_CheckpointCurrent") == PlayerPrefsHelper.GetInt("FR_CheckpointMax"))
            {
                SoundPlayer.Instance.Play("Parcour Win Final", 1f);
                ActiveWin();
            }
        }
    }
    /// <summary>
    /// In the tutorial ("FirstStart" 0), finishing the track grants ExperienceForNextLevel ×
    /// coefficientLevelUp (1000 × 1.2 = 1200 with the InitExperience values), raises FinishTutor
    /// and shows a win without advancing. Otherwise it advances: white flash, swap to the next
    /// track, move the player to the object tagged CheckPoint, reset the checkpoint counter and
    /// show the new round label.
    /// </summary>
    void NextRound_CheckpointsForOneCombo()
    {
        RestartPlayerCheck();
        if (PlayerPrefsHelper.GetInt("FirstStart") == 0)
        {
            PlayerPrefsHelper.SetInt("ExperienceForWinCommon", (int)(PlayerPrefsHelper.GetInt("ExperienceForNextLevel") * coefficientLevelUp));
            Debug.LogError("ExperienceForWinCommon = " + PlayerPrefsHelper.GetInt("ExperienceForWinCommon"));

            FinishTutor();
            m_Animator.SetFloat(keyWinAnim, new System.Random().Next(1, animationCountWin + 1));

            ViewPlayer();
            SoundPlayer.Instance.Play("Parcour Win Final", 1f);
            GlobalControllerFR.Instance.OnWon();

            return;
        }
        else
        {
            CustomeInterstitial.instance.StoryWin();
        }
        whiteScreenTweenAlpha.enabled = true;
        whiteScreenTweenAlpha.ResetToBeginning();
        tracks[PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round")].SetActive(false);
        PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round") + 1);
        NVisualLogger.Log("Round + 1 on NextRound_CheckpointsForOneCombo");
        tracks[PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round")].SetActive(true);
        // Uses the first object found with the CheckPoint tag, which must belong to the newly
        // activated track.
        playerTransform.position = GameObject.FindGameObjectWithTag("CheckPoint").transform.position;
        playerTransform.rotation = GameObject.FindGameObjectWithTag("CheckPoint").transform.rotation;
        NormalCameraCheck();
        PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent", 0);
        ViewCheckpoint();
        // Unlike ForScores, this label shows the stored round number without adding one.
        RoundLabel.text = string.Format(Localizator.Localize("[parkour_4]"), PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_Round"));
        RoundLabel.color = new Color(1, 1, 1, 0f);
        RoundLabelTweenAlpha.enabled = true;
        RoundLabelTweenAlpha.ResetToBeginning();
        trickOld = ActionEvents.Actions.Normal;
        // After half a second the rotation is applied again from the checkpoint and TrickCheck is
        // raised, which restarts the combo flow for the new round.
        Invoke("ActiveComboTimer", 0.5f);
    }
    /// <summary>
    /// Deferred part of NextRound_CheckpointsForOneCombo.
    /// </summary>
    void ActiveComboTimer()
    {
        playerTransform.rotation = GameObject.FindGameObjectWithTag("CheckPoint").transform.rotation;
        TrickCheck();
    }
    /// <summary>
    /// Counts a checkpoint in CheckpointsForOneCombo. CheckpointCheck is raised only for
    /// checkpoints before the last one; the last one goes straight to the round-end logic in
    /// CheckWin.
    /// </summary>
    void Checkpoint_CheckpointsForOneCombo()
    {
        PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent", PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent") + 1);
        if (PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent")
            < PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointMax"))
        {
            CheckpointCheck();
        }
        SoundPlayer.Instance.Play("points", 1f);
        // When a checkpoint animation exists, the counter text waits one second so it updates
        // after the animation.
        if (CheckpointAnimation.instance)
        {
            Invoke("ViewCheckpoint", 1);
        }
        else
        {
            ViewCheckpoint();
        }
        CheckWin();
    }
    /// <summary>
    /// Counts a checkpoint in FindCheckPoints and raises CheckpointCheck for every one, including
    /// the last.
    /// </summary>
    void Checkpoint_FindCheckPoints()
    {
        PlayerPrefsHelper.SetInt("FR_CheckpointCurrent", PlayerPrefsHelper.GetInt("FR_CheckpointCurrent") + 1);
        SoundPlayer.Instance.Play("points", 1f);
        CheckpointCheck();

        if (CheckpointAnimation.instance)
        {
            Invoke("ViewCheckpoint", 1);
        }
        else
        {
            ViewCheckpoint();
        }
        CheckWin();
    }
    /// <summary>
    /// Win runs one second later. Timer modes stop the countdown now so time cannot run out during
    /// the delay.
    /// </summary>
    void ActiveWin()
    {
        Invoke("Win", 1);
        if (gameMode == FRGameMode.ForScores || gameMode == FRGameMode.CheckpointsForCombos)
        {
            StopTimer();
        }

        if (gameMode == FRGameMode.FindCheckPoints)
        {
            CustomeAnality.Freerun_Round2Complete();
        }
    }
    /// <summary>
    /// Raises WinCheck_Event if "RateUs" is 1 or the device is offline; otherwise it raises
    /// RateUsCheck. The first win in each mode raises WinModes once, guarded by a stored flag. Each
    /// mode then stores its experience reward, the top score and best time are saved, and the
    /// end-point win view is shown.
    /// </summary>
    public void Win()
    {
        if (PlayerPrefsHelper.GetInt("RateUs") == 1)
            WinCheck_Event();
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            RateUsCheck();
        else
            WinCheck_Event();

        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:

                CustomeAnality.freerun_win();
                if (PlayerPrefsHelper.GetInt("Win_FindCheckPoints") == 0)
                {
                    WinModes(FRGameMode.FindCheckPoints);
                    PlayerPrefsHelper.SetInt("Win_FindCheckPoints", 1);
                }

                // Example: the 500 set by InitExperience at location 1 gives 500 × (1 + 1) = 1000.
                PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForFindCheckpointsMode") * (PlayerPrefsHelper.GetInt("ChosenLocation")+1));
                break;
            case FRGameMode.ForScores:
                CustomeAnality.freerun_game_of_glasses_win(PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" + PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round"), currentTime);
                if (PlayerPrefsHelper.GetInt("Win_ForScores") == 0)
                {
                    WinModes(FRGameMode.ForScores);
                    PlayerPrefsHelper.SetInt("Win_ForScores", 1);
                }

                // Also scaled by the round. Reached through CheckWin, the round has already been
                // raised, so a first win at location 0 gives 100 × 1 × 1 = 100.
                PlayerPrefsHelper.SetInt("ExperienceForWinCommon",
                    PlayerPrefsHelper.GetInt("ExperienceForWin_ForScoresMode") * (PlayerPrefsHelper.GetInt("ChosenLocation") + 1) * PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" + PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round"));
                break;
            case FRGameMode.CheckpointsForCombos:
                CustomeAnality.freerun_checkpoints_for_combo_win(currentTime);
                if (PlayerPrefsHelper.GetInt("Win_CheckpointsForCombos") == 0)
                {
                    WinModes(FRGameMode.CheckpointsForCombos);
                    PlayerPrefsHelper.SetInt("Win_CheckpointsForCombos", 1);
                }

                PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForCheckpointsForCombosMode") * (PlayerPrefsHelper.GetInt("ChosenLocation") + 1));
                break;
            case FRGameMode.CheckpointsForOneCombo:
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
                NVisualLogger.Log("Round = 1 on Win()");

                CustomeAnality.freerun_checkpoints_for_one_combo_win();
                if (PlayerPrefsHelper.GetInt("Win_CheckpointsForOneCombo") == 0)
                {
                    WinModes(FRGameMode.CheckpointsForOneCombo);
                    PlayerPrefsHelper.SetInt("Win_CheckpointsForOneCombo", 1);
                }

                PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForCheckpointsForOneComboMode") * (PlayerPrefsHelper.GetInt("ChosenLocation") + 1));
                Debug.LogError("ExperienceForWinCommon2 = " + PlayerPrefsHelper.GetInt("ExperienceForWinCommon"));
                break;
            case FRGameMode.RunWithBot:
                CustomeAnality.run_with_bot_win();
                // The bot difficulty selects one of the four stored bot rewards; an unknown
                // difficulty only logs an error.
                switch (BotGameControl.instance.botMode)
                {
                    case BotGameControl.BotMode.EazyMode:
                        PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForEasyBot"));
                        break;
                    case BotGameControl.BotMode.RandomMode:
                        PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForMediumBot"));
                        break;
                    case BotGameControl.BotMode.NextToThePlayer:
                        PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForHardBot"));
                        break;
                    case BotGameControl.BotMode.HardMode:
                        PlayerPrefsHelper.SetInt("ExperienceForWinCommon", PlayerPrefsHelper.GetInt("ExperienceForWin_ForVeryHardBot"));
                        break;
                    default:

                        Debug.LogError("В методе *public void Win()* не прописана эта сложность бота");
                        break;
                }

                break;
            default:
                Debug.LogError("В методе *public void Win()* нет этого режима");
                break;
        }
        SetTopScore();
        Freerun_PlayTime();
        m_Animator.SetFloat(keyWinAnim, new System.Random().Next(1, animationCountWin + 1));

        ViewPlayer();
        SoundPlayer.Instance.Play("Parcour Win Final", 1f);
        GlobalControllerFR.Instance.OnWon();
    }
    /// <summary>
    /// Shows "( current/max )" with the current count padded to two digits. Example with max 20: 0
    /// shows "( 00/20 )", 7 shows "( 07/20 )" and 12 shows "( 12/20 )". ForScores and RunWithBot
    /// change nothing here.
    /// </summary>
    void ViewCheckpoint()
    {
        if (gameMode == FRGameMode.FindCheckPoints || gameMode == FRGameMode.CheckpointsForCombos)
        {
            if (PlayerPrefsHelper.GetInt("FR_CheckpointCurrent") == 0)
            {
                checkpointText.text = "( 00/" + PlayerPrefsHelper.GetInt("FR_CheckpointMax").ToString() + " )";
            }
            else if (PlayerPrefsHelper.GetInt("FR_CheckpointCurrent") < 10)
            {
                checkpointText.text = "( 0" + PlayerPrefsHelper.GetInt("FR_CheckpointCurrent").ToString() + "/" + PlayerPrefsHelper.GetInt("FR_CheckpointMax").ToString() + " )";
            }
            else
            {
                checkpointText.text = "( " + PlayerPrefsHelper.GetInt("FR_CheckpointCurrent").ToString() + "/" + PlayerPrefsHelper.GetInt("FR_CheckpointMax").ToString() + " )";
            }
        }
        else if (gameMode == FRGameMode.CheckpointsForOneCombo)
        {
            if (PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent") == 0)
            {
                checkpointText.text = "( 00/" + PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointMax").ToString() + " )";
            }
            else if (PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent") < 10)
            {
                checkpointText.text = "( 0" + PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent").ToString() + "/"
                    + PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointMax").ToString() + " )";
            }
            else
            {
                checkpointText.text = "( " + PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent").ToString() + "/"
                    + PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointMax").ToString() + " )";
            }
        }
    }
    /// <summary>
    /// Shows the points of the latest trick in green and refreshes the total. ForScores also shows
    /// the target as "total/target". The popup rounds scoreTemp × factor, while TrickChange
    /// truncates the stored amount.
    /// </summary>
    void ViewScore()
    {
        if (scoreTempText.color != Color.green)
            scoreTempText.color = Color.green;
        scoreTempText.text = "+" + ((int)Mathf.Round(scoreTemp * factor)).ToString();

        scoreTempAlpha.enabled = true;
        scoreTempAlpha.ResetToBeginning();
        if (gameMode == FRGameMode.ForScores)
        {
            scoreText.text = PlayerPrefsHelper.GetFloat("FR_ScoreGlobal") + "/" + PlayerPrefsHelper.GetInt("FR_ScoresMode_ScoresForWin");
        }
        else
        {
            scoreText.text = PlayerPrefsHelper.GetFloat("FR_ScoreGlobal").ToString();
        }
    }
    /// <summary>
    /// Restores play after a rewarded video. The tick interval goes back to 1 second. If the
    /// countdown had run out, the timer modes get their reward time plus one, and an immediate
    /// DecrementTimer brings the display back to exactly the reward time (for example 15 + 1 shows
    /// 15). Another tick is then scheduled one second later.
    /// </summary>
    public void Resurrect()
    {
        isDead = false;
        deltaDecrementTimer = 1f;

        ResurrectCheck();
        Debug.LogError("dead2");
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                
                if (currentTime <= 0)
                {
                    currentTime = timeUpForReward_FindCheckPointsMode+1;
                }
                break;

            case FRGameMode.ForScores:
                if (currentTime <= 0)
                {
                    currentTime = timeUpForReward_ForScores+1;
                    DecrementTimer();
                }
                ScaleTimer();
                Invoke("DecrementTimer", 1);
                break;

            case FRGameMode.CheckpointsForCombos:
                if (currentTime <= 0)
                {
                    currentTime = timeUpForReward_CheckpointsForCombos+1;
                    DecrementTimer();
                }
                ScaleTimer();
                Invoke("DecrementTimer", 1);
                break;
            case FRGameMode.CheckpointsForOneCombo:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reports that a rewarded video was started, only while the reward window is open. isDead
    /// decides whether it counts as a death or as time running out.
    /// </summary>
    public void PlayReward()
    {
        if(GlobalControllerFR.Instance.State!=GlobalControllerFR.GlobalControllerFRState.Reward)
        {
            return;
        }
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                if (isDead)
                    CustomeAnality.Freerun_Death_Reward("Free_run_mode");
                else
                    CustomeAnality.Freerun_EndedResource_Reward("Free_run_mode");
                break;

            case FRGameMode.ForScores:
                if (isDead)
                    CustomeAnality.Freerun_Death_Reward("Scores_mode");
                else
                    CustomeAnality.Freerun_EndedResource_Reward("Scores_mode");

                break;

            case FRGameMode.CheckpointsForCombos:
                if (isDead)
                    CustomeAnality.Freerun_Death_Reward("Checkpoints_for_combo_mode");
                else
                    CustomeAnality.Freerun_EndedResource_Reward("Checkpoints_for_combo_mode");
                break;
            case FRGameMode.CheckpointsForOneCombo:
                if (isDead)
                    CustomeAnality.Freerun_Death_Reward("Checkpoints_for_one_combo_mode");
                else
                    CustomeAnality.Freerun_EndedResource_Reward("Checkpoints_for_one_combo_mode");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Handles a finished rewarded video, only in the Reward state. After analytics,
    /// CheckpointsForOneCombo reloads the current scene with saveScores set and returns without
    /// resurrecting. The other modes resurrect and then call OnPauseButton_Click on
    /// GlobalControllerFR.
    /// </summary>
    void SuccessReward(int temp)
    {
        if (GlobalControllerFR.Instance.State != GlobalControllerFR.GlobalControllerFRState.Reward)
        {
            return;
        }
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:

                if (isDead)
                    CustomeAnality.Freerun_Death_RewardFinish("Free_run_mode");
                else
                    CustomeAnality.Freerun_EndedResource_RewardFinish("Free_run_mode");
                break;

            case FRGameMode.ForScores:
                if (isDead)
                    CustomeAnality.Freerun_Death_RewardFinish("Scores_mode");
                else
                    CustomeAnality.Freerun_EndedResource_RewardFinish("Scores_mode");

                break;

            case FRGameMode.CheckpointsForCombos:
                if (isDead)
                    CustomeAnality.Freerun_Death_RewardFinish("Checkpoints_for_combo_mode");
                else
                    CustomeAnality.Freerun_EndedResource_RewardFinish("Checkpoints_for_combo_mode");
                break;
            case FRGameMode.CheckpointsForOneCombo:
                if (isDead)
                    CustomeAnality.Freerun_Death_RewardFinish("Checkpoints_for_one_combo_mode");
                else
                    CustomeAnality.Freerun_EndedResource_RewardFinish("Checkpoints_for_one_combo_mode");

                CustomLevelLoader.LoadLevel(Application.loadedLevelName);
                saveScores = true;
                return;
            default:
                break;
        }
        Resurrect();
        GlobalControllerFR.Instance.OnPauseButton_Click();
    }
    /// <summary>
    /// Example: at 10 seconds left the interval becomes 1.08, then 1.1664 and so on, so the last
    /// ten seconds take longer in real time. A new tick is scheduled only in the Play state while
    /// time remains; otherwise the chain ends here.
    /// </summary>
    void DecrementTimer()
    {
        if (currentTime <= 10)
        {
            deltaDecrementTimer = deltaDecrementTimer * 1.08f;
        }
        currentTime--;
        UpdateTimer();
        if (GlobalControllerFR.Instance.State == GlobalControllerFR.GlobalControllerFRState.Play)
        {
            // Reaching zero opens the reward window through TestReward.
            if_TimeisUp();
            if (currentTime > 0)
                Invoke("DecrementTimer", deltaDecrementTimer);
        }
    }
    void if_TimeisUp()
    {
        if (currentTime <= 0)
        {
            TestReward();
        }
    }
    /// <summary>
    /// Formats currentTime as mm:ss. Example: 125 gives minutes 2 and seconds 5, shown as "02:05";
    /// 45 shows "00:45"; 7 shows "00:07". At ten seconds or fewer each update pulses the label;
    /// above that the warning background is hidden.
    /// </summary>
    void UpdateTimer()
    {
        if (currentTime >= 60)
        {
            int minutes = currentTime / 60;
            int seconds = currentTime - minutes * 60;
            string strMinutes = string.Empty;
            string strSeconds = string.Empty;
            if (minutes < 10)
            {
                strMinutes = "0";
            }
            else
            {
                strMinutes = string.Empty;
            }
            if (seconds < 10)
            {
                strSeconds = "0";
            }
            else
            {
                strSeconds = string.Empty;
            }
            timerLabel.text = string.Empty + strMinutes + minutes + ":" + strSeconds + seconds;
        }
        else if (currentTime < 10)
        {
            timerLabel.text = "00:0" + currentTime;
        }
        else
        {
            timerLabel.text = "00:" + currentTime;
        }
        if (currentTime <= 10)
        {
            ScaleTimer();
        }
        else
        {
            timerLabelBackTweenAlpha.enabled = false;
            timerLabelBack.enabled = false;
        }
    }
    /// <summary>
    /// Above five seconds it plays a single 1.2× pulse. At five or fewer it switches to a looping
    /// pulse whose duration follows the tick interval: 0.8 / 1.5 ≈ 0.53 s at an interval of 1.5.
    /// Its start scale also grows by a compounding 3% on every call.
    /// </summary>
    void ScaleTimer()
    {
        if (currentTime > 5)
        {
            timerLabelTweenScale.style = UITweener.Style.Once;
            timerLabelTweenScale.from = Vector3.one * 1.2f;
            timerLabelTweenScale.duration = 0.5f;
            timerLabelTweenScale.ResetToBeginning();

            timerLabelBackTweenAlpha.style = UITweener.Style.Once;
            timerLabelBackTweenAlpha.ResetToBeginning();
        }
        else
        {
            timerLabelTweenScale.duration = 1 / deltaDecrementTimer * 0.8f;
            timerLabelTweenScale.from = timerLabelTweenScale.from * 1.03f;
            timerLabelTweenScale.style = UITweener.Style.Loop;
            timerLabelBackTweenAlpha.duration = 1 / deltaDecrementTimer * 0.8f;
            timerLabelBackTweenAlpha.style = UITweener.Style.Loop;
        }
        timerLabelBackTweenAlpha.enabled = true;
        timerLabelBack.enabled = true;
        timerLabelTweenScale.enabled = true;
    }
    /// <summary>
    /// Cancels the pending tick and hides the timer panel; nothing restarts the countdown except
    /// Resurrect or a new session.
    /// </summary>
    void StopTimer()
    {
        if (IsInvoking("DecrementTimer"))
            CancelInvoke("DecrementTimer");

        UITimerPanel.SetActive(false);
    }
    /// <summary>
    /// An activated checkpoint adds the time bonus and counts toward the combo rise. Example with
    /// incrementCombo 3: the counter goes 0→1→2, and the third activation resets it and raises the
    /// required combo by one. With incrementCombo of 1 or less, every activation raises it. A
    /// checkpoint touched without enough combo shows the required combo and removes timeDown
    /// seconds, never going below 0.
    /// </summary>
    void Checkpoint_CheckpointsForCombos(bool _isActive)
    {
        if (_isActive)
        {
            SoundPlayer.Instance.Play("points", 1f);
            if (_incrementCombo < incrementCombo - 1)
            {
                _incrementCombo++;
            }
            else
            {
                _incrementCombo = 0;
                PlayerPrefsHelper.SetInt("FR_ScoresMode_ComboToActiveCheckpoint", PlayerPrefsHelper.GetInt("FR_ScoresMode_ComboToActiveCheckpoint") + 1);
                NewComboCheck(PlayerPrefsHelper.GetInt("FR_ScoresMode_ComboToActiveCheckpoint"));
            }
            // Resets the tick interval so the countdown slowdown near zero ends once time is
            // added.
            deltaDecrementTimer = 1f;

            ViewTimeBonus(_isActive, PlayerPrefsHelper.GetInt("FR_CheckpointComboMode_timeUp"));

            CheckpointCheck();
            currentTime = currentTime + PlayerPrefsHelper.GetInt("FR_CheckpointComboMode_timeUp");
            PlayerPrefsHelper.SetInt("FR_CheckpointCurrent", PlayerPrefsHelper.GetInt("FR_CheckpointCurrent") + 1);
            ScaleTimer();
            if (CheckpointAnimation.instance)
            {
                Invoke("ViewCheckpoint", 1);
            }
            else
            {
                ViewCheckpoint();
            }
            CheckWin();
        }
        else
        {
            SoundPlayer.Instance.Play("menu_level_locked", 1f);
            RoundLabel.gameObject.SetActive(true);
            RoundLabel.text = string.Format(Localizator.Localize("[parkour_001]"), PlayerPrefsHelper.GetInt("FR_ScoresMode_ComboToActiveCheckpoint"));
            RoundLabelTweenAlpha.enabled = true;
            RoundLabelTweenAlpha.ResetToBeginning();
            if (PlayerPrefsHelper.GetInt("FR_CheckpointComboMode_timeDown") > 0)
            {
                ViewTimeBonus(_isActive, PlayerPrefsHelper.GetInt("FR_CheckpointComboMode_timeDown"));
                currentTime = Math.Max(0, currentTime - PlayerPrefsHelper.GetInt("FR_CheckpointComboMode_timeDown"));
            }
        }
        // Either branch may change the time, so the label is refreshed, and a penalty that brings
        // it to zero opens the reward window.
        UpdateTimer();
        if_TimeisUp();
    }
    /// <summary>
    /// Shows "+n" in green or "-n" in red and restarts its fade.
    /// </summary>
    void ViewTimeBonus(bool plus, int _timeChange)
    {
        if (plus)
        {
            textTimeBonus.text = "+" + _timeChange;
            textTimeBonus.color = Color.green;
        }
        else
        {
            textTimeBonus.text = "-" + _timeChange;
            textTimeBonus.color = Color.red;
        }
        textTimeBonus.gameObject.SetActive(true);
        textTimeBonusTweenAlpha.enabled = true;
        textTimeBonusTweenAlpha.ResetToBeginning();
    }
    /// <summary>
    /// Only ForScores and CheckpointsForOneCombo restart here; the latter first resets its round to
    /// 1. In every mode the session score is truncated and added to "PayScores".
    /// </summary>
    public void OnToContinue_Click()
    {
        switch (gameMode)
        {
            case FRGameMode.ForScores:
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            case FRGameMode.CheckpointsForOneCombo:
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
                NVisualLogger.Log("Round = 1 on OnToContinue_Click");
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            default:
                break;
        }
        PlayerPrefsHelper.SetInt("PayScores", PlayerPrefsHelper.GetInt("PayScores") + (int)PlayerPrefsHelper.GetFloat("FR_ScoreGlobal"));
    }
    /// <summary>
    /// Every listed mode restarts, and ForScores also reports that the next round was chosen. The
    /// session score is added to "PayScores" as in the other panel buttons.
    /// </summary>
    public void OnToFinal_Click()
    {
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            case FRGameMode.ForScores:
                CustomeAnality.OnFreerunGameOfGlassesNext();
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            case FRGameMode.CheckpointsForCombos:
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            case FRGameMode.CheckpointsForOneCombo:
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            case FRGameMode.RunWithBot:
                GlobalControllerFR.Instance.OnRestartButton_Click();
                break;
            default:
                break;
        }
        PlayerPrefsHelper.SetInt("PayScores", PlayerPrefsHelper.GetInt("PayScores") + (int)PlayerPrefsHelper.GetFloat("FR_ScoreGlobal"));
    }
    /// <summary>
    /// Sends the same exit analytics as OnApplicationQuit, adds the session score to "PayScores"
    /// and then returns to the menu through GlobalControllerFR.
    /// </summary>
    public void OnMenuButton_Click()
    {
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                CustomeAnality.OnExitFreerun_Scores_Time_and_Checkpoints(PlayerPrefsHelper.GetFloat("FR_ScoreGlobal"), PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"));
                break;
            case FRGameMode.ForScores:
                CustomeAnality.OnFreerunGameOfGlassesExit(PlayerPrefsHelper.GetInt("FR_ScoresMode_Loc_" + PlayerPrefsHelper.GetInt("ChosenLocation") + "_Round") + 1);
                break;
            case FRGameMode.CheckpointsForCombos:
                CustomeAnality.OnFreerunChecpointsForComboExit(PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"), PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"));
                break;
            case FRGameMode.CheckpointsForOneCombo:
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
                NVisualLogger.Log("Round = 1 on OnMenuButton_Click");
                CustomeAnality.OnFreerunChecpointsForOneComboExit(PlayerPrefsHelper.GetInt("FR_ModeCheckpointForOneCombo_CheckpointCurrent"));
                break;
            case FRGameMode.RunWithBot:
                CustomeAnality.OnFreerunRunWithBotExit();
                PlayerPrefsHelper.DeleteKey("RandomBot");
                break;
            default:
                break;
        }
        PlayerPrefsHelper.SetInt("PayScores", PlayerPrefsHelper.GetInt("PayScores") + (int)PlayerPrefsHelper.GetFloat("FR_ScoreGlobal"));
        GlobalControllerFR.Instance.OnMenuButton_Click();
    }
    /// <summary>
    /// Sends restart analytics and restarts. Unlike the other panel buttons, it does not add the
    /// score to "PayScores".
    /// </summary>
    public void OnRestartButton_Click()
    {
        switch (gameMode)
        {
            case FRGameMode.FindCheckPoints:
                CustomeAnality.OnFreerunRestart(PlayerPrefsHelper.GetFloat("FR_ScoreGlobal"), PlayerPrefsHelper.GetInt("FR_CheckpointCurrent"));
                break;
            case FRGameMode.ForScores:
                CustomeAnality.OnFreerunGameOfGlassesRestart();
                break;
            case FRGameMode.CheckpointsForCombos:
                CustomeAnality.OnFreerunCheckpointsForComboRestart();
                break;
            case FRGameMode.CheckpointsForOneCombo:
                PlayerPrefsHelper.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
                NVisualLogger.Log("Round = 1 on OnRestartButton_Click");
                CustomeAnality.OnFreerunCheckpointsForOneComboRestart();
                break;
            case FRGameMode.RunWithBot:
                CustomeAnality.OnFreerunRunWithBotRestart();
                break;
            default:
                break;
        }
        GlobalControllerFR.Instance.OnRestartButton_Click();
    }
    /// <summary>
    /// Keeps the highest truncated score per location and raw ChosenMode value, so ChosenMode 0 and
    /// 4 hold separate records even though both play FindCheckPoints.
    /// </summary>
    void SetTopScore()
    {
        int idLocation = PlayerPrefsHelper.GetInt("ChosenLocation");
        int idMode = PlayerPrefsHelper.GetInt("ChosenMode");
        int score = (int)PlayerPrefsHelper.GetFloat("FR_ScoreGlobal");
        if (PlayerPrefsHelper.GetInt("TopScore_" + idLocation + "_" + idMode) < score)
        {
            PlayerPrefsHelper.SetInt("TopScore_" + idLocation + "_" + idMode, score);
        }
    }
    DateTime timeStart;
    void Freerun_StartTimer()
    {
        timeStart = System.DateTime.Now;
    }
    /// <summary>
    /// Stores wall-clock seconds from Start to the win, including time spent paused, when they beat
    /// the stored best.
    /// </summary>
    void Freerun_PlayTime()
    {
        int idLocation = PlayerPrefsHelper.GetInt("ChosenLocation");
        int idMode = PlayerPrefsHelper.GetInt("ChosenMode");

        // This local shadows the countdown field. Because the default is int.MaxValue, the first
        // win in a location and mode always stores its time.
        var currentTime = (int)(System.DateTime.Now - timeStart).TotalSeconds;
        if (currentTime < PlayerPrefsHelper.GetInt("BestTime_" + idLocation + "_" + idMode, int.MaxValue))
            PlayerPrefsHelper.SetInt("BestTime_" + idLocation + "_" + idMode, currentTime);
    }

    /// <summary>
    /// Flat points added to every trick's base score in TrickChange before the combo factor is
    /// applied.
    /// </summary>
    public int scoreLevelBonus;
}
