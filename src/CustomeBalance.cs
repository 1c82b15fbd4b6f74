/*
 * Holds game balance and ad-timing values in public static fields, so other classes can read them
 * without a reference, and fills them from named JSON config sections. Start passes Initialize to
 * CustomCode.CustomResourcesManager.isInitPlugin as a callback. When Initialize runs, it first
 * calls GCCconfigsHandler.GCCConfigs. Then, for each value, it fetches a section string by name,
 * parses it with SimpleJSON and reads one key. Until Initialize runs, this class leaves the fields
 * at their C# defaults: zeros, false, null strings, and arrays of the declared sizes. Awake keeps
 * the first component as the shared instance, which CustomeInterstitial checks before reading one
 * of these values.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Must sit on a scene object so that Awake and Start run, although the static fields exist without
/// any instance.
/// </summary>
public class CustomeBalance : MonoBehaviour
{
    /// <summary>
    /// Sets the size of the per-level arrays EnemyTrickScore, EnemySpeed, CoinsFinishBonus,
    /// CoinsDistanceBonus and LevelDistance. Static initializers run in declaration order, so this
    /// is set before those arrays. Changing it later does not resize arrays that already exist.
    /// </summary>
    [Header("Levels Count")]
    public static int levelsCount = 18;

    /// <summary>
    /// Points at the first CustomeBalance to run Awake; a later duplicate removes itself, so this
    /// stays on the first.
    /// </summary>
    public static CustomeBalance instance;
    /// <summary>
    /// Copied from GCCconfigsHandler.version_congig_save right after GCCConfigs runs in Initialize.
    /// </summary>
    public static string ConfigVersion;

    //*****************************************


    public static ProtectedInt[] ShopTricksJump = new ProtectedInt[2];
    /// <summary>
    /// Jump and slide tricks have two entries each, read from Shop.Tricks keys JumpLevel1–2 and
    /// SlideLevel1–2, so index i maps to key number i+1.
    /// </summary>
    public static ProtectedInt[] ShopTricksSlide = new ProtectedInt[2];

    /// <summary>
    /// Three entries per group, read from Boots.Level1–3 and Clothes.Level1–3 in the Shop section;
    /// index 0 reads Level1.
    /// </summary>
    public static ProtectedInt[] ShopBoots = new ProtectedInt[3];
    public static ProtectedInt[] ShopClothes = new ProtectedInt[3];

    /// <summary>
    /// Indexed 0–4 for characters keyed "1" to "5" in the Characters section; Stars and Bones are
    /// read from the same character object.
    /// </summary>
    public static ProtectedInt[] CharacterStars = new ProtectedInt[5];
    public static ProtectedInt[] CharacterBones = new ProtectedInt[5];

    /// <summary>
    /// Four entries read with zero-based keys Level0–Level3, unlike the shop arrays, whose keys
    /// start at Level1.
    /// </summary>
    public static float[] BootSpeed = new float[4];



    /// <summary>
    /// Read with zero-based keys JumpLevel0–JumpLevel2 and SlideLevel0–SlideLevel2 from
    /// TrickScores, so index and key number match.
    /// </summary>
    public static ProtectedInt[] TrickScoresJump = new ProtectedInt[3];
    public static ProtectedInt[] TrickScoresSlide = new ProtectedInt[3];


    /// <summary>
    /// One value per level, with keys Enemy.TrickScore.Level1 through Level18 while levelsCount is
    /// 18.
    /// </summary>
    public static ProtectedInt[] EnemyTrickScore = new ProtectedInt[levelsCount];

    /// <summary>
    /// Read from keys Maximum, Start, RecoveryTime and RecoveryAmount of the Energy section; these
    /// are assigned from int, so ProtectedInt accepts an int through an implicit conversion.
    /// </summary>
    public static ProtectedInt EnergyMaximum;
    public static ProtectedInt EnergyStart;
    public static ProtectedInt EnergyRecoveryTime;
    public static ProtectedInt EnergyRecoveryAmount;



    /// <summary>
    /// Per-level speed: index i holds Enemy.Speed.Level(i+1), so EnemySpeed[0] is Level1 and
    /// EnemySpeed[17] is Level18.
    /// </summary>
    public static float[] EnemySpeed = new float[levelsCount];
    /// <summary>
    /// A single float from Enemy.Speed.Runners, stored in the same JSON object as the per-level
    /// speed keys.
    /// </summary>
    public static float EnemySpeedRunners;
    /// <summary>
    /// Read as floats from keys A and B of the RunnersSpeedCoef section.
    /// </summary>
    public static float RunnersSpeedCoefA, RunnersSpeedCoefB;

    //*****************************************


    public static ProtectedInt[] CoinsFinishBonus = new ProtectedInt[levelsCount];
    /// <summary>
    /// Indexed by level like CoinsFinishBonus, with keys starting at Level1.
    /// </summary>
    public static ProtectedInt[] CoinsDistanceBonus = new ProtectedInt[levelsCount];
    public static ProtectedInt[] LevelDistance = new ProtectedInt[levelsCount];

    /// <summary>
    /// Percent chances that CustomeInterstitial compares against Random.Range(0, 100), so 0 never
    /// passes the roll and 100 always does.
    /// </summary>
    public static int ADSPercStoryWin;
    public static int ADSPercStoryLose;
    public static int ADSPercRunnerWin;
    public static int ADSPercBonebreakerWin;

    //*****************************************

    public static float TimerStart;
    /// <summary>
    /// TimerStart, TimerUp and TimerDown are read as floats from the TimerTrain section.
    /// </summary>
    public static float TimerUp;
    public static float TimerDown;

    /// <summary>
    /// The three floats and the two flags below all come from the Combo section; the flags are read
    /// with AsBool.
    /// </summary>
    public static float ComboXStart;
    public static float ComboStep;
    public static float ComboSpeedDownCoef;
    public static bool ComboForCoins;
    public static bool ComboForScore;

    /// <summary>
    /// Set true only when Freerun.FreerunTimeMode reads as the integer 1; any other value, such as
    /// 0 or 2, leaves it false.
    /// </summary>
    public static bool FreerunTimeMode; //mode free run / mode free run for test time

    /// <summary>
    /// First set of values from FRModeForScores; key TimeLevel feeds TimeLevel_ForScores, and key
    /// TimeLevelUp feeds TimeLevelUp_ForScores.
    /// </summary>
    public static int ScoresForWin; //FreeRun Scores
    public static int TimeLevel_ForScores;
    public static int ScoresForWinUp;
    public static int TimeLevelUp_ForScores;
    public static int TimeUpForReward_ForScores;

    /// <summary>
    /// Read from FRModeCheckpointsForCombos, whose keys mostly repeat the field names, for example
    /// TimeLevel_CheckpointsForCombos.
    /// </summary>
    public static int ComboToActiveCheckpoint; //FreeRun Combo
    public static int TimeLevel_CheckpointsForCombos;
    public static int IncrementCombo;
    public static int TimeUp;
    public static int TimeDown;
    public static int TimeUpForReward_CheckpointsForCombos;

    /// <summary>
    /// Eight values from FRCostMode whose keys equal the field names; each 2-suffixed value is a
    /// separate key, not derived from the unsuffixed one.
    /// </summary>
    public static int CostMode_FindCheckPoints; //CostHint
    public static int CostMode_FindCheckPoints2;
    public static int CostMode_ForScores;
    public static int CostMode_ForScores2;
    public static int CostMode_CheckpointsForCombos;
    public static int CostMode_CheckpointsForCombos2;
    public static int CostMode_CheckpointsForOneCombo;
    public static int CostMode_CheckpointsForOneCombo2;

    /// <summary>
    /// Read as a float from RewardPreferences; CustomeInterstitial copies it into its reward
    /// cooldown, measured in seconds.
    /// </summary>
    public static float TimeWaitingForReward;

    //*****************************************


    public static int InterstitialPeriod;
    /// <summary>
    /// InterstitialPeriod and this value come from the Interstitial section. CustomeInterstitial
    /// passes the period on to CustomResourcesManager. This value replaces CustomeInterstitial's
    /// default block of 45 seconds.
    /// </summary>
    public static int blockTimeBetweenRewardAndInterstitial;

    //*****************************************

    public static int RewardMaxCountForCharacter;// Максимальное кол-во Rewarded Videos на покупку персов
    /// <summary>
    /// Assigned straight from the JSON node without an As conversion, so the key's value is taken
    /// as text.
    /// </summary>
    public static string notifictionRegularTime;
    public static int GetCoinsAvailablePreiod;
    /// <summary>
    /// Stays null until Initialize allocates three entries from GetCoins1, GetCoins2 and GetCoins3.
    /// </summary>
    public static int[] GetCoins;

    //*****************************************

    public static int RewardMaxCountForNoADS; //Максимальное кол-во Rewarded Videos, которые можно посмотреть, чтоб не показывал рекламу
    public static ProtectedInt NoADSTime; // Время (вначале игры) без Interstitial 




    //*****************************************


    public static int ScoresForWin1; //FreeRun Scores
    /// <summary>
    /// Second score-mode set, read from the same FRModeForScores section using keys with a 1
    /// suffix, such as TimeLevel1 for TimeLevel_ForScores1.
    /// </summary>
    public static int TimeLevel_ForScores1;
    public static int ScoresForWinUp1;
    public static int TimeLevelUp_ForScores1;
    public static int TimeUpForReward_ForScores1;
    //
    public static int ComboToActiveCheckpoint1; //FreeRun Combo
    public static int TimeLevel_CheckpointsForCombos1;
    public static int IncrementCombo1;
    public static int TimeUp1;
    public static int TimeDown1;
    public static int TimeUpForReward_CheckpointsForCombos1;

    /// <summary>
    /// True only when RewardPreferences.RewardAbilityAfterLose is the integer 1; while it is false,
    /// CustomeInterstitial.TestReward reports that no reward is available.
    /// </summary>
    public static bool RewardAbilityAfterLose;

    private void Awake()
    {
        // Uses Unity's overloaded bool check, so a destroyed earlier instance counts as absent and
        // the newcomer takes its place.
        if (!instance)
        {
            instance = this;
        }
        else
        {
            // Removes only this component, not its GameObject.
            Destroy(this);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Initialize is passed as a callback rather than called here; the values stay at their
        // defaults until it is invoked.
        CustomCode.CustomResourcesManager.isInitPlugin(Initialize);
    }

    /// <summary>
    /// Each assignment fetches its section string again and reparses it, so a section such as Shop
    /// is parsed once per value read. The order of reads matters only in that GCCConfigs runs
    /// first.
    /// </summary>
    void Initialize()
    {

        // Called before any section is fetched; the version is read only after this call.
        GCCconfigsHandler.GCCConfigs();
        ConfigVersion = GCCconfigsHandler.version_congig_save;

        for (int i = 0; i < ShopTricksJump.Length; i++)
        {
            // Key is JumpLevel(i+1): i = 0 reads JumpLevel1 and i = 1 reads JumpLevel2.
            ShopTricksJump[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Shop"))["Tricks"]["JumpLevel" + (i + 1)].AsInt;
        }

        for (int i = 0; i < ShopTricksSlide.Length; i++)
        {
            ShopTricksSlide[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Shop"))["Tricks"]["SlideLevel" + (i + 1)].AsInt;
        }

        for (int i = 0; i < ShopBoots.Length; i++)
        {
            ShopBoots[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Shop"))["Boots"]["Level" + (i + 1)].AsInt;
        }

        for (int i = 0; i < ShopClothes.Length; i++)
        {
            ShopClothes[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Shop"))["Clothes"]["Level" + (i + 1)].AsInt;
        }

        for (int i = 0; i < CharacterStars.Length; i++)
        {
            // Character keys are plain numbers made by joining with an empty string, so i = 0
            // reads Characters["1"].Stars.
            CharacterStars[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Characters"))["" + (i + 1)]["Stars"].AsInt;
        }

        for (int i = 0; i < CharacterBones.Length; i++)
        {
            CharacterBones[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Characters"))["" + (i + 1)]["Bones"].AsInt;
        }


        for (int i = 0; i < BootSpeed.Length; i++)
        {
            BootSpeed[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("BootSpeed"))["Level" + i].AsFloat;    // Internal Level 0,1,2,3
        }




        for (int i = 0; i < TrickScoresJump.Length; i++)
        {
            TrickScoresJump[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("TrickScores"))["JumpLevel" + i].AsInt;    // Internal Level 0,1,2
        }

        for (int i = 0; i < TrickScoresSlide.Length; i++)
        {
            TrickScoresSlide[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("TrickScores"))["SlideLevel" + i].AsInt;    // Internal Level 0,1,2
        }

        EnergyMaximum = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Energy"))["Maximum"].AsInt;
        EnergyStart = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Energy"))["Start"].AsInt;
        EnergyRecoveryTime = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Energy"))["RecoveryTime"].AsInt;
        EnergyRecoveryAmount = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Energy"))["RecoveryAmount"].AsInt;

        for (int i = 0; i < EnemyTrickScore.Length; i++)
        {
            // The loop bound follows levelsCount through the array length, so every level index
            // needs a matching Level key in the config.
            EnemyTrickScore[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Enemy"))["TrickScore"]["Level" + (i + 1)].AsInt;
        }

        for (int i = 0; i < EnemySpeed.Length; i++)
        {
            EnemySpeed[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Enemy"))["Speed"]["Level" + (i + 1)].AsFloat;
        }
        EnemySpeedRunners = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Enemy"))["Speed"]["Runners"].AsFloat;
        RunnersSpeedCoefA = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RunnersSpeedCoef"))["A"].AsFloat;
        RunnersSpeedCoefB = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RunnersSpeedCoef"))["B"].AsFloat;

        for (int i = 0; i < CoinsFinishBonus.Length; i++)
        {
            CoinsFinishBonus[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Coins"))["FinishBonus"]["Level" + (i + 1)].AsInt;
        }

        for (int i = 0; i < CoinsDistanceBonus.Length; i++)
        {
            CoinsDistanceBonus[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Coins"))["DistanceBonus"]["Level" + (i + 1)].AsInt;
        }

        for (int i = 0; i < LevelDistance.Length; i++)
        {
            LevelDistance[i] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("LevelDistance"))["Level" + (i + 1)].AsInt;
        }






        // CustomeInterstitial.Init copies these four percentages one second after its Start; if
        // that copy happens before this method runs, its copies stay 0.
        ADSPercStoryWin = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("InterstitialPerc"))["StoryWin"].AsInt;
        ADSPercStoryLose = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("InterstitialPerc"))["StoryLose"].AsInt;
        ADSPercRunnerWin = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("InterstitialPerc"))["RunnerWin"].AsInt;
        ADSPercBonebreakerWin = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("InterstitialPerc"))["BonebreakerWin"].AsInt;

        //*****************************************

        TimerStart = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("TimerTrain"))["TimerStart"].AsFloat;
        TimerUp = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("TimerTrain"))["TimerUp"].AsFloat;
        TimerDown = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("TimerTrain"))["TimerDown"].AsFloat;

        ComboXStart = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Combo"))["ComboXStart"].AsFloat;
        ComboStep = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Combo"))["ComboStep"].AsFloat;
        ComboSpeedDownCoef = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Combo"))["ComboSpeedDownCoef"].AsFloat;
        ComboForCoins = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Combo"))["ComboForCoins"].AsBool;
        ComboForScore = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Combo"))["ComboForScore"].AsBool;


        // Logs the raw node before the integer check below.
        Debug.Log("FreerunTimeMode = " + SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Freerun"))["FreerunTimeMode"]);
        // Compares the integer form with 1, parsing the Freerun section a second time for this
        // check.
        if (SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Freerun"))["FreerunTimeMode"].AsInt == 1)
        {
            
            FreerunTimeMode = true;
        }
        else
        {
            FreerunTimeMode = false;
        }

        ScoresForWin = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["ScoresForWin"].AsInt;
        TimeLevel_ForScores = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["TimeLevel"].AsInt;
        ScoresForWinUp = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["ScoresForWinUp"].AsInt;
        TimeLevelUp_ForScores = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["TimeLevelUp"].AsInt;
        TimeUpForReward_ForScores = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["TimeUpForReward"].AsInt;
        //
        ComboToActiveCheckpoint = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["ComboToActiveCheckpoint"].AsInt;
        TimeLevel_CheckpointsForCombos = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeLevel_CheckpointsForCombos"].AsInt;
        IncrementCombo = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["IncrementCombo"].AsInt;
        TimeUp = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeUp"].AsInt;
        TimeDown = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeDown"].AsInt;
        TimeUpForReward_CheckpointsForCombos = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeUpForReward_CheckpointsForCombos"].AsInt;

        // Cost keys are read in two runs of four: first the unsuffixed keys, then the 2-suffixed
        // keys.
        CostMode_FindCheckPoints = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_FindCheckPoints"].AsInt;
        CostMode_ForScores = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_ForScores"].AsInt;
        CostMode_CheckpointsForCombos = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_CheckpointsForCombos"].AsInt;
        CostMode_CheckpointsForOneCombo = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_CheckpointsForOneCombo"].AsInt;
        CostMode_FindCheckPoints2 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_FindCheckPoints2"].AsInt;
        CostMode_ForScores2 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_ForScores2"].AsInt;
        CostMode_CheckpointsForCombos2 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_CheckpointsForCombos2"].AsInt;
        CostMode_CheckpointsForOneCombo2 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRCostMode"))["CostMode_CheckpointsForOneCombo2"].AsInt;

        TimeWaitingForReward = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RewardPreferences"))["TimeWaitingForReward"].AsFloat;

        //*****************************************

        InterstitialPeriod = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Interstitial"))["Period"].AsInt;
        blockTimeBetweenRewardAndInterstitial = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("Interstitial"))["blockTimeBetweenRewardAndInterstitial"].AsInt;

        //*****************************************

        notifictionRegularTime = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("NotificationPreferences"))["NotifictionRegularTime"];

        GetCoinsAvailablePreiod = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("GetCoinsPreferences"))["GetCoinsAvailablePreiod"].AsInt;

        // Each run of Initialize replaces any earlier array with a new one.
        GetCoins = new int[3];
        GetCoins[0] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("GetCoinsPreferences"))["GetCoins1"].AsInt;
        GetCoins[1] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("GetCoinsPreferences"))["GetCoins2"].AsInt;
        GetCoins[2] = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("GetCoinsPreferences"))["GetCoins3"].AsInt;

        RewardMaxCountForNoADS = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RewardPreferences"))["RewardMaxCountForNoADS"].AsInt;
        NoADSTime = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RewardPreferences"))["NoADSTime"].AsInt;

        RewardMaxCountForCharacter = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RewardPreferences"))["RewardMaxCountForCharacter"].AsInt;








        // Reads the same sections as the first free-run set above; only the keys differ, by the 1
        // suffix.
        ScoresForWin1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["ScoresForWin1"].AsInt;
        TimeLevel_ForScores1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["TimeLevel1"].AsInt;
        ScoresForWinUp1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["ScoresForWinUp1"].AsInt;
        TimeLevelUp_ForScores1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["TimeLevelUp1"].AsInt;
        TimeUpForReward_ForScores1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeForScores"))["TimeUpForReward1"].AsInt;
        //
        ComboToActiveCheckpoint1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["ComboToActiveCheckpoint1"].AsInt;
        TimeLevel_CheckpointsForCombos1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeLevel_CheckpointsForCombos1"].AsInt;
        IncrementCombo1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["IncrementCombo1"].AsInt;
        TimeUp1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeUp1"].AsInt;
        TimeDown1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeDown1"].AsInt;
        TimeUpForReward_CheckpointsForCombos1 = SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("FRModeCheckpointsForCombos"))["TimeUpForReward_CheckpointsForCombos1"].AsInt;


        // Follows the same integer-equals-1 rule as FreerunTimeMode.
        if (SimpleJSON.JSON.Parse(GCCconfigsHandler.GetParamConfigToString("RewardPreferences"))["RewardAbilityAfterLose"].AsInt == 1)
        {

            RewardAbilityAfterLose = true;
        }
        else
        {
            RewardAbilityAfterLose = false;
        }
    }
}
