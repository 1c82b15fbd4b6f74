// The game's scenes, built in code the way Unity's scene files hold them: the objects and wiring
// that the scripts look up or are given, with serialized fields set as Unity's loader does.
using System.Collections.Generic;
using System.Reflection;
using CustomCode;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The clips are handed to SoundPlayer in this order, so a clip's position here is its index in
    /// SoundPlayer.clips.
    /// </summary>
    static readonly string[] sounds = { "menu_level_locked", "menu_buy", "menu_buy_fail", "points", "Parcour Win Final",
        "i_dare_you2", "my_grandma_could_do_better", "is_that_all_youve_got", "not_even_close", "what_you_are_out_of_breath" };

    /// <summary>The objects of the loaded scene by name, inactive ones included.</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// The six story scenes share one builder. "intro" builds nothing and only empties Objects, so
    /// Program.Find cannot return names left from the scene before.
    /// </summary>
    public static void Register()
    {
        Host.Register("menu", Menu);
        Host.Register("freerun", Freerun);
        foreach (var scene in new[] { "game_Street", "game_Port", "game_Roof", "game_Const", "game_Train", "game_ragdoll" })
            Host.Register(scene, Story);
        Host.Register("intro", Objects.Clear);
        Host.Register("start", Start);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent. For
    /// example, Track1 sits at x 30 under OneComboTracks, and its Point2 at local z 40 ends up at
    /// (30, 0, 40). A repeated name overwrites the earlier entry in Objects.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) o.tag = tag;
        o.SetActive(active);
        Objects[name] = o;
        return o;
    }

    /// <summary>
    /// A Text starts with the given text, or an empty string when none is given.
    /// </summary>
    static T Add<T>(GameObject o, string text = null) where T : Component, new()
    {
        var component = o.AddComponent<T>();
        if (component is Text label) label.text = text ?? "";
        return component;
    }

    /// <summary>
    /// The box is a trigger, so it reports objects entering it instead of blocking them. The
    /// default size is 2 on each side.
    /// </summary>
    static BoxCollider Trigger(GameObject o, float sizeX = 2, float sizeY = 2, float sizeZ = 2)
    {
        var box = Add<BoxCollider>(o);
        box.isTrigger = true;
        box.size = new Vector3(sizeX, sizeY, sizeZ);
        return box;
    }

    /// <summary>
    /// The tween starts disabled and the graphic, not the tween, is returned. Something must enable
    /// the fade later, as CheckpointAnimation does, or it never runs.
    /// </summary>
    static T Fade<T>(GameObject o, float from, float to) where T : Graphic, new()
    {
        var graphic = Add<T>(o);
        var fade = Add<TweenAlphaCanvas>(o);
        fade.from = from;
        fade.to = to;
        fade.enabled = false;
        return graphic;
    }

    /// <summary>A private [SerializeField] field, set as Unity's loader sets it.</summary>
    static void Serialized(object target, string field, object value)
    {
        // The field is looked up on the target's runtime type. A misspelt name makes GetField
        // return null, and then SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>The game's first scene: the plugin's object with the balance and the ads policy,
    /// kept across scene loads.</summary>
    static void Start()
    {
        // Clearing first means Objects holds only this scene's objects.
        Objects.Clear();
        var manager = Make("CustomResourcesManager");
        Add<CustomResourcesManager>(manager);
        Add<CustomeBalance>(manager);
        Add<CustomeInterstitial>(manager);
    }

    /// <summary>What every game scene holds: the shop, the sound and the music.</summary>
    static void Common()
    {
        // Objects is emptied again here, so the plugin object from the start scene stays reachable
        // only through GameObject.Find.
        Objects.Clear();
        Add<UnityIAPShop>(Make("UnityIAPShop"));
        var sound = Make("SoundPlayer");
        Add<AudioSource>(sound);
        var clips = new List<AudioClip>();
        foreach (var name in sounds) clips.Add(new AudioClip(name));
        Add<SoundPlayer>(sound).clips = clips.ToArray();
        var music = Make("MusicPlayer");
        Add<MusicPlayer>(music);
        Add<AudioSource>(Make("Music", music)).clip = new AudioClip("music");
    }

    static void Menu()
    {
        Common();
        var main = Make("Main", tag: "Main");
        var levelSelect = Add<LevelSelect>(main);
        // Both the maximum and the starting energy are 5.
        levelSelect._maxEnergy = 5;
        levelSelect._startEnergy = 5;
        Add<CanvasController>(Make("Canvas"));
        var menu = Add<NMenu>(Make("NMenu"));
        menu.titlePanel = Make("TitlePanel");
        menu.levelsPanel = Make("LevelsPanel");
        // LevelSelect reaches the level buttons through the same LevelsPanel transform that NMenu
        // holds.
        levelSelect.levelsObject = menu.levelsPanel.transform;
        var skull = new Sprite { name = "blackSkull" };
        for (int i = 1; i <= 12; i++)
        {
            var button = Make("Level" + i, menu.levelsPanel);
            var level = Add<LevelEnabled>(button);
            level.current = i;
            level.next = i + 1;
            // Integer division groups the levels by four: levels 1 to 4 get 1, levels 5 to 8 get
            // 2, and levels 9 to 12 get 3.
            level.Difficult = 1 + (i - 1) / 4;
            level.blackSkull = skull;
            level.NumberLabel = Add<Text>(Make("Level" + i + "Number", button));
            level.distLabel = Add<Text>(Make("Level" + i + "Distance", button));
            level.locker = Make("Level" + i + "Lock", button);
            level.kingLogo = Make("Level" + i + "King", button);
            level.Flag = Make("Level" + i + "Flag", button);
            level.Skulls = Make("Level" + i + "Skulls", button).transform;
            for (int s = 1; s <= 3; s++) Add<Image>(Make("Level" + i + "Skull" + s, level.Skulls.gameObject));
            var type = Add<GameTypeActivator>(button);
            // The maps cycle Street, Port, Roof: level 1 gets Street, level 3 gets Roof and level
            // 4 gets Street again.
            type.map = (GameTypeActivator.Map)((i - 1) % 3);
            // Multiples of 4 are checked first, so levels 4, 8 and 12 get 1 and level 12 never
            // gets 3. Level 6 gets 3, and every other level gets 0.
            type.GameType = i % 4 == 0 ? 1 : i % 6 == 0 ? 3 : 0;
        }
        // The no-ads price is built twice, once with UILabel and UITexture and once with Text and
        // a plain GameObject for the no-network sign.
        var noAdsPrice = Make("NoAdsPrice");
        Add<UILabel>(noAdsPrice);
        var labelPrice = Add<LabelPrice>(noAdsPrice);
        labelPrice.noads = true;
        labelPrice.noNet = Add<UITexture>(Make("NoAdsPriceNoNet", noAdsPrice));
        var canvasPrice = Make("NoAdsPriceCanvas");
        Add<Text>(canvasPrice);
        var labelPriceCanvas = Add<LabelPriceCanvas>(canvasPrice);
        labelPriceCanvas.noads = true;
        labelPriceCanvas.noNet = Make("NoAdsPriceCanvasNoNet");
        var addEnergy = Make("AddEnergy");
        Add<UITexture>(addEnergy);
        Add<BoxCollider>(addEnergy);
        Add<MenuAddEnergyButton>(addEnergy);
        Add<link>(Make("StoreLink")).menuButton = true;
    }

    static void Freerun()
    {
        Common();
        var game = Make("FreeRun");
        var free = game.AddComponent<FREERUN_GAME>();

        var controller = Add<GlobalControllerFR>(Make("GlobalController"));
        // Every window starts inactive, and the controller opens them itself.
        controller.pausePanel = Make("PausePanel", active: false);
        controller.rewardWindow = Make("RewardWindow", active: false);
        controller.rewardTimeLabel = Add<Text>(Make("RewardTime", controller.rewardWindow));
        controller.loseWindow = Make("LoseWindow", active: false);
        controller.winWindow = Make("WinWindow", active: false);
        Add<WinPanel>(controller.winWindow).reward2xButton = Make("Reward2x", controller.winWindow, false);
        controller.rateUsWindow = Make("RateUsWindow", active: false);
        Add<link>(Make("RateButton", controller.rateUsWindow));
        Add<BonusControllerFR>(Make("BonusController"));

        // These fields are private, so they are set by reflection instead of by assignment.
        Serialized(free, "UICheckpointsPanel", Make("CheckpointsPanel"));
        Serialized(free, "UICheckpointsBotPanel", Make("CheckpointsBotPanel"));
        var timerPanel = Make("TimerPanel");
        Serialized(free, "UITimerPanel", timerPanel);
        var timer = Make("Timer", timerPanel);
        Serialized(free, "timerLabel", Add<Text>(timer));
        Add<TweenScale>(timer).enabled = false;
        Serialized(free, "timerLabelBack", Fade<Image>(Make("TimerBack", timerPanel), 1, 0));
        Serialized(free, "TimerLogo", Make("TimerLogo", timerPanel));
        Serialized(free, "LifeLogo", Make("LifeLogo"));
        var startWindows = new GameObject[5];
        for (int i = 0; i < 5; i++) startWindows[i] = Make("StartWindow" + i, active: false);
        Serialized(free, "startWindows", startWindows);
        Serialized(free, "startWindowsTutor", Make("StartWindowTutor", active: false));

        var player = Host.Prefab("Player");
        player.tag = "Player";
        Add<BoxCollider>(player);
        Add<ThirdPersonCharacter>(player);
        Add<ThirdPersonUserControl>(player);
        var animator = Add<Animator>(player);
        // Each animator state is named after one Actions value and carries an ActionEvents holding
        // that value. This lets "anim Flip" enter the state that reports Flip.
        foreach (ActionEvents.Actions action in System.Enum.GetValues(typeof(ActionEvents.Actions)))
            animator.AddStateMachineBehaviour<ActionEvents>(action.ToString()).action = action;
        Serialized(free, "Characters", new[] { player.transform });

        free.isNeedCheckingRecurringTrick = true;
        free.distToIgnorTrick = 5;
        free.scoreForSlide = 50;
        free.scoreForDive = 60;
        free.scoreForFlip = 100;
        free.scoreForJump0 = 50;
        free.scoreForJump1 = 75;
        free.scoreForJump2 = 100;
        free.scoreForCling = 30;
        free.scoreForJumpDown = 40;
        free.scoreForJumpOnTheSpot = 20;
        free.scoreLevelBonus = 10;

        free.scoreText = Add<Text>(Make("ScoreText"));
        free.scoreTempText = Fade<Text>(Make("ScoreTemp"), 1, 0);
        free.checkpointText = Add<Text>(Make("CheckpointText"));
        free.RoundLabel = Fade<Text>(Make("RoundLabel", active: false), 0, 1);
        // Only the round label's fade starts enabled, running from 0 to 1.
        free.RoundLabel.GetComponent<TweenAlphaCanvas>().enabled = true;
        free.textTimeBonus = Fade<Text>(Make("TimeBonus", active: false), 1, 0);
        free.whiteScreen = Make("WhiteScreen");
        Fade<Image>(free.whiteScreen, 1, 0);
        free.iconInWinWindow = Make("IconInWinWindow");
        free.checkpointAnimation = Make("CheckpointAnimation", active: false);
        Fade<Image>(free.checkpointAnimation, 1, 0);
        Add<CheckpointAnimation>(free.checkpointAnimation);
        free.scoreAnimation = Make("ScoreAnimation", active: false);
        Fade<Text>(free.scoreAnimation, 1, 0);
        Add<ScoreAnimation>(free.scoreAnimation);
        free.checkpointsForRespawn = Make("CheckpointsForRespawn", active: false);
        // The three respawn points stand at z 10, 50 and 90.
        for (int i = 0; i < 3; i++) Make("Respawn" + i, free.checkpointsForRespawn, tag: "Respawn", z: 10 + 40 * i);

        Make("StartCheckPoint");
        Make("Camera", Make("EndPoint", z: 200));
        // The box is centred on the zone, so its 400 length spans z −200 to 200 and reaches the
        // end point at z 200, twenty units below the track.
        Trigger(Make("DeathZone", tag: "Death", y: -20), 40, 2, 400);

        free.PointsForWin_FindCheckPointsMode = Make("PointsForWin", active: false);
        // The points stand at z 20, 40 and 60, and the three required for a win are all of them.
        for (int i = 1; i <= 3; i++) Add<PointForWin>(Trigger(Make("Point" + i, free.PointsForWin_FindCheckPointsMode, z: 20 * i)).gameObject);
        free.checkpointForWin_FindCheckPointsMode = 3;
        free.timeUpForReward_FindCheckPointsMode = 30;

        free.Checkpoints_CheckpointsForCombos = Make("ComboPoints");
        free.startPoint_CheckpointsForCombos = Make("ComboStart", x: 10).transform;
        // The four combo points stand in the lane at x 10, at z 20 to 80, and the win needs all
        // four.
        for (int i = 1; i <= 4; i++) Add<PointForWin_ModeCombo>(Trigger(Make("ComboPoint" + i, free.Checkpoints_CheckpointsForCombos, x: 10, z: 20 * i)).gameObject);
        free.checkpointsForWin_CheckpointsForCombos = 4;

        free.Checkpoints_CheckpointsForOneCombo = Make("OneComboTracks", active: false);
        free.tracks = new GameObject[3];
        for (int t = 0; t < 3; t++)
        {
            // The tracks stand at x 20, 30 and 40. Each one has a start tagged "CheckPoint" and
            // two points at z 20 and 40, matching the two checkpoints needed below.
            var track = free.tracks[t] = Make("Track" + t, free.Checkpoints_CheckpointsForOneCombo, x: 20 + 10 * t);
            Make("Track" + t + "Start", track, tag: "CheckPoint");
            for (int i = 1; i <= 2; i++) Add<PointForWin_ModeCheckpointsForCombo>(Trigger(Make("Track" + t + "Point" + i, track, z: 20 * i)).gameObject);
        }
        free.checkpointsForWin_CheckpointsForOneCombo = 2;

        free.botObjects = Make("BotObjects", active: false);
        // The bot and its finish share the lane at x −10. The finish is 50 ahead, and both sit
        // under the inactive BotObjects.
        var bot = Make("Bot", free.botObjects, tag: "Bot", x: -10);
        Add<BoxCollider>(bot);
        Add<move>(bot);
        Add<BotGameControl>(Trigger(Make("Finish", free.botObjects, x: -10, z: 50)).gameObject);
        free.interfaceBotScore = Make("BotScore");
    }

    static void Story()
    {
        Common();
        var hero = Make("Hero", tag: "Player");
        var run = Add<move>(hero);
        // The body, not the hero, carries the collider and CollideControl. Hitting the Obstacle
        // disables the hero's move component through heroMove.
        var body = Make("Body", hero, tag: "PlayerAnimator");
        Add<BoxCollider>(body);
        Add<CollideControl>(body).heroMove = run;
        Trigger(Make("Obstacle", tag: "Obstacle", z: 15), 4, 4, 1);

        // GAME_CONTROLLER's Awake looks up the object tagged "Player", so Hero has to be made
        // before this line.
        var main = Add<GAME_CONTROLLER>(Make("GameController", tag: "Main"));
        main.interfacePanel = Make("Interface");
        main.controlButtons = Make("Buttons");
        var panel = main.lifeForVideoPanel = Make("LifeForVideo", active: false);
        var life = Add<LifeForVideo>(panel);
        life.panel = panel;
        life.blackBackground = Make("BlackBackground", active: false);
        life.heart = Add<TweenScale>(Make("Heart", panel));
        life.heart.enabled = false;
        Add<NGameMenu>(Make("NGameMenu")).pauseMenu = Make("PauseMenu", active: false);
        var pause = Add<GameMenuCanvas>(Make("GameMenuCanvas"));
        pause.background = Make("PauseBackground");
        pause.pauseCanvas = Make("PauseCanvas", active: false);

        // The skinned mesh is a child of the Flicker object at z 30.
        Add<SkinnedMeshRenderer>(Make("FlickerMesh", Add<MeshFlicker>(Make("Flicker", z: 30)).gameObject));
        // Only the first lamp has wait set.
        Add<light>(Make("Lamp")).wait = true;
        Add<light>(Make("Lamp2"));
        Make("c_low");
        Add<low>(Trigger(Make("LowZone", z: 40), 4, 4, 4).gameObject);
    }
}
