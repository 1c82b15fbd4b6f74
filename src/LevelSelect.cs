/*
 * Runs the main menu. It loads the energy limits, seeds first-run preferences and fills static
 * lists with each level's map and game type. It then turns the chosen mode, game type and map into
 * a scene load. Level buttons go through Play_EnergyCheck, which counts a play against energy
 * before ModePlayClick loads the scene. The no-ads purchase completes either through the
 * UnityIAPShop.BuyInapp event or through DDDStoreManager callbacks, and both paths set NoAds and
 * disable banners.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    public static bool isAminationStory = true;


    /// <summary>
    /// MakeArray fills these in the child order of levelsObject. Because the lists are static, they
    /// keep their contents across scene loads, so later menus skip the refill.
    /// </summary>
    public static List<string> LevelsArray = new List<string>();
    public static List<int> LevelTypeArray = new List<int>();

    int numberClick = 0;

    public static LevelSelect instance;

    [Header("TestRewardMode")]
    public bool _TestRewardMode;

    /// <summary>
    /// Copied from _TestRewardMode in Awake. LifeForVideo reads it to choose between rewarded
    /// videos and interstitials.
    /// </summary>
    public static bool TestRewardMode;

    public static bool showMap;

    public static int showLev;

    Transform cur;

    [Header("SDK Preferences - IOS AdMobMediation")]
    public bool iosAdMobMediation;
    public static bool _iosAdMobMediation;

    [Header("Energy Value")]
    public int _maxEnergy;
    /// <summary>
    /// Set in Init from CustomeBalance when that exists, otherwise from the inspector values.
    /// </summary>
    public static int maxEnergy;
    public int _startEnergy;
    public static int startEnergy;

    [Header("Shop")]
    public bool INAPP;
    public bool IOS;
    string state;

    int days;
    int hours;

    UILabel energyLabel;
    public Text energyLabelCanvas;

    public static string GameMode;
    public static int heroRunners;
    public static bool locked;

    public static int stars;
    public static int crutch;

    bool madeBox;
    Transform greenBox;

    public Color32 tempColor;

    public bool ResetRecord;

    public bool OpenContentForScreen;

    public static bool noTimer;

    public int seconds;
    float preSec;

    public Color activeControlColor;
    Color inactiveControlColor = Color.white;

    public Transform levelsObject;

	bool checkRestore = false;

	
    

    float musicVol = 0.3f;

    void OnEnable()
    {
        Subscribe();
    }
    void OnDisable()
    {
        UnSubscribe();
    }

    /// <summary>
    /// Handlers are added on enable and removed on disable, so TestCheat and the purchase handler
    /// run only while the menu is active.
    /// </summary>
    void Subscribe()
    {
        CanvasController.CheckCheat += TestCheat;
        UnityIAPShop.BuyInapp += UnityIAPShop_BuyInapp;
    }

    void UnSubscribe()
    {
        CanvasController.CheckCheat -= TestCheat;
        UnityIAPShop.BuyInapp -= UnityIAPShop_BuyInapp;
    }

    public void Play_EnergyCheck()
    {
        // "Energy" holds the energy spent. Bought energy is never spent.
        if (PlayerPrefsHelper.GetInt("EnergyBought", 0) == 1 || PlayerPrefsHelper.GetInt("Energy", 0) < maxEnergy)
        {
            // Example with maxEnergy 5: a saved 4 passes the check and becomes 5. The next call
            // finds 5 < 5 false and only plays the locked sound.
            if (PlayerPrefsHelper.GetInt("EnergyBought", 0) != 1)
                PlayerPrefsHelper.SetInt("Energy", PlayerPrefsHelper.GetInt("Energy", 0) + 1);
            ModePlayClick();
        }
        else
        {
            SoundPlayer.Instance.Play("menu_level_locked");
        }
    }

    [ContextMenu("Reset_Levels")]
    public void ResetLevels()
    {
        // Locks levels 2 to 4 again; every other level keeps its saved state.
        PlayerPrefsHelper.SetInt("level2enabled", 0);
        PlayerPrefsHelper.SetInt("level3enabled", 0);
        PlayerPrefsHelper.SetInt("level4enabled", 0);
    }
    [ContextMenu("Open_Levels")]
    public void OpenLevels()
    {
        // Unlocks levels 1 to 18, because the loop stops before 19.
        for(int i = 1; i < 19; i++)
        {
            PlayerPrefsHelper.SetInt("level"+i+"enabled", 1);
        }
    }

    [ContextMenu("Restore_Energy")]
    public void RestoreEnergy()
    {
        PlayerPrefsHelper.SetInt("Energy", 0);
    }
    
    void Init()
    {
        if (CustomeBalance.instance)
        {
            maxEnergy = (int)CustomeBalance.EnergyMaximum;
            startEnergy = (int)CustomeBalance.EnergyStart;
        }
        else
        {
            maxEnergy = _maxEnergy;
            startEnergy = _startEnergy;
        }

        CustomeAnality.scene_menu();
    }

    void Awake()
    {
        // Init must run first, because the first-run energy seed below uses maxEnergy and
        // startEnergy.
        Init();

        instance = this;
        if (PlayerPrefsHelper.GetInt("notFirst", 0) != 1)
        {
           PlayerPrefsHelper.SetInt("Line", 1);
        }

        TestRewardMode = _TestRewardMode;
        _iosAdMobMediation = iosAdMobMediation;

        // On a first run without bought energy, the spent counter starts at maxEnergy −
        // startEnergy, which leaves startEnergy plays. With 5 and 3 it saves 2, so 3 plays remain.
        if (PlayerPrefsHelper.GetInt("EnergyBought", 0) != 1 && PlayerPrefsHelper.GetInt("notFirst", 0) != 1)
            PlayerPrefsHelper.SetInt("Energy", maxEnergy - startEnergy);

        madeBox = false;

        // While ResetRecord is ticked, the saved name and record are cleared every time the menu
        // wakes.
        if (ResetRecord)
        {
            PlayerPrefsHelper.DeleteKey("YourName");
            PlayerPrefsHelper.SetInt("Record", 0);
        }
    }

    void MakeArray()
    {
        // The count check means the static lists are built only once per run, even though the menu
        // starts many times.
        if (LevelsArray.Count < 1)
        {
            for (int i = 0; i < levelsObject.childCount; i++)
            {
                LevelsArray.Add(levelsObject.GetChild(i).GetComponent<GameTypeActivator>().map.ToString());
                LevelTypeArray.Add(levelsObject.GetChild(i).GetComponent<GameTypeActivator>().GameType);
            }
        }
    }

    void Start()
    {
        // MakeArray runs before OpenContent, which unlocks one level for each entry in
        // LevelsArray.
        MakeArray();

        if (GameObject.FindGameObjectWithTag("EnergyLabel"))
        {
            energyLabel = GameObject.FindGameObjectWithTag("EnergyLabel").GetComponent<UILabel>();
        }

        PlayerPrefsHelper.SetInt("FirstLoad", 1);

        heroRunners = 0;

        if (INAPP)
        {
            PlayerPrefsHelper.SetInt("INAPP", 1);
        }

        // Resets time to normal speed. The physics step is 0.02 s per unit of timeScale, which
        // gives 0.02 s here.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;

        // If banners are still allowed, only EnableCross is switched off; otherwise banners are
        // disabled again.
        if (!AMEvents.Ad.Banner.IsAdDisabled())
        {
            AMEvents.Ad.EnableCross(false);
        }
        else {
            AMEvents.Ad.Banner.DisableAd();
        }


            

        MusicPlayer.Instance.Volume = musicVol;
        state = "playmenu";


        // Level 1 is unlocked on every start, so at least one level is always playable.
        PlayerPrefsHelper.SetInt("level1enabled", 1);

        // A screenshot build, or the inspector flag, unlocks all content through OpenContent.
        if (AMConfigsParser.AMBuildParamsInside.build_type == "screenshot" || OpenContentForScreen)
        {
            OpenContent();
        }

        // A "pro" payment build marks energy as bought, so Play_EnergyCheck stops counting plays,
        // and it turns ads off.
        if (AMConfigsParser.AMBuildParamsInside.payment == "pro") {
            PlayerPrefsHelper.SetInt("EnergyBought", 1);
            AMEvents.Ad.Banner.DisableAd();
            PlayerPrefsHelper.SetInt("NoAds", 1);

        }

        // Returning players get their music volume back. A first run instead seeds Story mode,
        // game type 0 and level 0.
        if (PlayerPrefsHelper.GetInt("notFirst", 0) == 1)
        {
            MusicPlayer.Instance.Volume = musicVol;
            if (MusicPlayer.Instance.GetComponentInChildren<AudioSource>() != null)
            {
                MusicPlayer.Instance.GetComponentInChildren<AudioSource>().volume = UserSettings.MusicVolume/2;
            }
        }
        else
        {
            PlayerPrefsHelper.SetInt("GameType", 0);
            PlayerPrefsHelper.SetString("GameMode", "Story");
            PlayerPrefsHelper.SetInt("Level", 0);
        }

        // For returning players, the menu's Play button is pressed automatically once ShowMenu is
        // saved.
        if (PlayerPrefsHelper.GetInt("ShowMenu", 0) == 1 && PlayerPrefsHelper.GetInt("notFirst", 0) == 1)
        {
            NMenu.Instance.OnPlayButton_Click();
        }

        stars = PlayerPrefsHelper.GetInt("stars", 0);
        crutch = PlayerPrefsHelper.GetInt("crutch", 0);

        // When the static showMap flag is set, the menu forces Story mode and presses Play.
        if (showMap)
        {
            PlayerPrefsHelper.SetString("GameMode", "Story");
            GameMode = "Story";
            NMenu.Instance.OnPlayButton_Click();
            ShowMap();
        }
    }

    /// <summary>
    /// Raises saved progress to fixed values. Three counters are lifted only if lower, and stars
    /// and crutch are overwritten with 10000. Every level in LevelsArray is unlocked, RateUs is set
    /// to 0, and tutorial, ShowMenu and notFirst are marked done.
    /// </summary>
    void OpenContent()
    {
        PlayerPrefsHelper.SetInt("RateUs", 0);
        if (PlayerPrefsHelper.GetInt("100 jump_count", 0) < 95)
        {
            PlayerPrefsHelper.SetInt("100 jump_count", 95);
        }
        if (PlayerPrefsHelper.GetInt("5000 run_count", 0) < 4800)
        {
            PlayerPrefsHelper.SetInt("5000 run_count", 4800);
        }
        if (PlayerPrefsHelper.GetInt("100 slide_count", 0) < 95)
        {
            PlayerPrefsHelper.SetInt("100 slide_count", 95);
        }
        PlayerPrefsHelper.SetInt("stars", 10000);
        PlayerPrefsHelper.SetInt("crutch", 10000);
        if (PlayerPrefsHelper.GetInt("PayScores", 0) < 900000)
        {
            PlayerPrefsHelper.SetInt("PayScores", 900000);
        }
        // The loop runs from 1 to LevelsArray.Count, so MakeArray must have filled the list first.
        // With 12 levels it sets level1enabled through level12enabled.
        for (int i = 1; i < LevelsArray.Count + 1; i++)
        {
            PlayerPrefsHelper.SetInt("level" + i + "enabled", 1);
        }
        PlayerPrefsHelper.SetInt("tutorial", 1);
        PlayerPrefsHelper.SetInt("ShowMenu", 1);
        PlayerPrefsHelper.SetInt("notFirst", 1);
    }

    void FixedUpdate()
    {
    }

    public void CustomePlayButtonClick()
    {
        // Only a first run loads the intro scene; later runs do nothing here.
        if (PlayerPrefsHelper.GetInt("notFirst", 0) == 0)
        {
            CustomLevelLoader.LoadLevel("intro");
        }
    }

    public void ChooseStory()
    {
        GameMode = "Story";
    }

    /// <summary>
    /// Loads the scene for the saved GameMode, GameType and Map. Play_EnergyCheck calls it after
    /// counting the play.
    /// </summary>
    public void ModePlayClick()
    {
        //Store settings
        PlayerPrefsHelper.SetString("GameMode", GameMode);
        //Select Map
        if (GameMode == "Runners")
        {
            // Runners mode ignores the saved map and picks one at random. Random.Range with int
            // bounds excludes 3, so the index is 0, 1 or 2.
            string[] maps = { "Street", "Port", "Roof" };
            PlayerPrefsHelper.SetString("Map", maps[UnityEngine.Random.Range(0, 3)]);
        }
        //Play Level
        if (GameMode == "Runners" || GameMode == "Story")
        {
            // GameType 0 loads a scene by map, and types 3 and 1 load fixed scenes. Any other
            // type, or an unknown map name, loads nothing.
            if (PlayerPrefsHelper.GetInt("GameType", 0) == 0)
            {
                switch (PlayerPrefsHelper.GetString("Map", ""))
                {
                    case "Street":
                        CustomLevelLoader.LoadLevel("game_Street");
                        break;
                    case "Port":
                        CustomLevelLoader.LoadLevel("game_Port");
                        break;
                    case "Roof":
                        CustomLevelLoader.LoadLevel("game_Roof");
                        break;
                }
            }
            //Const
            else if(PlayerPrefsHelper.GetInt("GameType", 0) == 3)
            {
                CustomLevelLoader.LoadLevel("game_Const");
            }
            else if (PlayerPrefsHelper.GetInt("GameType", 0) == 1)
            {
                CustomLevelLoader.LoadLevel("game_Train");
            }
        }
        else
        {
            // Any other mode, including a GameMode that was never set, loads the ragdoll scene.
            CustomLevelLoader.LoadLevel("game_ragdoll");
        }
    }


    public void ShowMap()
    {
    }

    /// <summary>
    /// Only id 0 is handled, which is the product that BuyINAPPItemsCombo2 buys.
    /// </summary>
    void UnityIAPShop_BuyInapp(int id)
    {
        if (id == 0)
            BuyINAPPAds();
    }

    public void BuyINAPPAds()
    {
        AMEvents.Ad.Banner.DisableAd();
        SoundPlayer.Instance.Play("menu_buy");
        PlayerPrefsHelper.SetInt("NoAds", 1);
    }

    /// <summary>
    /// Purchase path through DDDStoreManager. It runs only when NoAds is not set and a network is
    /// present, and it reports back to BuyINAPPCombo2 or BuyFail.
    /// </summary>
    public void BuyINAPPItemsAds()
    {
        if (PlayerPrefsHelper.GetInt("NoAds", 0) == 0  )
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
                Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
                DDDStoreManager.Instance.BuyItem(DDDStoreManager.Instance.FindItemByID("NoAds"), BuyINAPPCombo2, BuyFail);
            }
        }    
    }

    public void BuyINAPPCombo2(DDDItemBase temp)
    {
        SoundPlayer.Instance.Play("menu_buy");
        PlayerPrefsHelper.SetInt("NoAds", 1);
        AMEvents.Ad.Banner.DisableAd();
        CustomeAnality.inapp_success(0);
    }

    /// <summary>
    /// A failed purchase shows an interstitial and logs the failure for product 0.
    /// </summary>
    public void BuyFail(DDDItemBase temp) {
        CustomeInterstitial.instance.Show();
        CustomeAnality.inapp_fail(0);
    }

    /// <summary>
    /// UnityIAPShop path for the same product 0. Success comes back later through the BuyInapp
    /// event to UnityIAPShop_BuyInapp, not from this call.
    /// </summary>
    public void BuyINAPPItemsCombo2()
    {
        if (PlayerPrefsHelper.GetInt("NoAds", 0) == 0 && UnityIAPShop.Instance)
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
                Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
                UnityIAPShop.Instance.BuyNonConsumable(0);
                CustomeAnality.inapp_start(0);
            }
        }
    }
    /// <summary>
    /// Restore is requested only while online; offline taps do nothing.
    /// </summary>
    public void RestorePur() {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
             Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
            DDDStoreManager.Instance.Restore();
        }
    }
    /// <summary>
    /// Each Level_N button handler only saves N as the "Level" preference.
    /// </summary>
    public void Level_1()
    {
        PlayerPrefsHelper.SetInt("Level", 1);
    }
    public void Level_2()
    {
        PlayerPrefsHelper.SetInt("Level", 2);
    }
    public void Level_3()
    {
        PlayerPrefsHelper.SetInt("Level", 3);
    }
    public void Level_4()
    {
        PlayerPrefsHelper.SetInt("Level", 4);
    }
    public void Level_5()
    {
        PlayerPrefsHelper.SetInt("Level", 5);
    }
    public void Level_6()
    {
        PlayerPrefsHelper.SetInt("Level", 6);
    }
    public void Level_7()
    {
        PlayerPrefsHelper.SetInt("Level", 7);
    }
    public void Level_8()
    {
        PlayerPrefsHelper.SetInt("Level", 8);
    }
    public void Level_9()
    {
        PlayerPrefsHelper.SetInt("Level", 9);
    }
    public void Level_10()
    {
        PlayerPrefsHelper.SetInt("Level", 10);
    }
    public void Level_11()
    {
        PlayerPrefsHelper.SetInt("Level", 11);
    }
    public void Level_12()
    {
        PlayerPrefsHelper.SetInt("Level", 12);
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Cheat counts taps. TestCheat is raised by CanvasController.CheckCheat; it unlocks everything
    /// on exactly three taps and otherwise resets the count.
    /// </summary>
    public void Cheat()
    {
        numberClick++;
    }

    void TestCheat()
    {
        if (numberClick == 3)
        {
            OpenContent();
        }
        else numberClick = 0;
    }
}
