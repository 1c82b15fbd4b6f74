/*
 * Drives the freerun scene in each mode chosen through the ChosenMode preference. The tests move
 * the player onto triggers, play Animator states as tricks, step game time and send button
 * messages. They then read UI texts, window visibility, stored preferences and the captured log.
 * Rounds and tutorials carry over reloads through preferences, so some tests preset those keys
 * before StartMode.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreerunTests : GameTest
{
    /// <summary>
    /// ChosenMode is written after StartGame and before Load, so the mode is already stored when
    /// the freerun scene loads.
    /// </summary>
    static void StartMode(int chosenMode)
    {
        StartGame();
        PlayerPrefs.SetInt("ChosenMode", chosenMode);
        Load("freerun");
    }

    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    /// <summary>
    /// Plays the named state on the Animator of the object tagged Player; each call stands for one
    /// trick.
    /// </summary>
    static void Trick(string state) { GameObject.FindWithTag("Player").GetComponent<Animator>().Play(state); }

    /// <summary>
    /// activeSelf reads only the object's own flag, so a shown child under a hidden parent still
    /// counts as shown.
    /// </summary>
    static bool Shown(string name) { return Find(name).activeSelf; }

    [Fact]
    public void FindCheckPointsCountsEachOnceAndWinsWithAll()
    {
        StartMode(0);
        // The count is zero-padded to two digits against a total of three checkpoints.
        Assert.Equal("( 00/3 )", Text("CheckpointText"));
        Touch("Point1");
        Touch("StartCheckPoint");
        Touch("Point1");
        Wait(1.1f);
        // Point1 twice plus StartCheckPoint yield only "( 01/3 )". A repeated point and the start
        // point add nothing.
        Assert.Equal("( 01/3 )", Text("CheckpointText"));
        Touch("Point2");
        Touch("Point3");
        Wait(1.1f);
        Assert.True(Shown("WinWindow"));
        // The win stores 500 as ExperienceForWinCommon in this mode.
        Assert.Equal(500, PlayerPrefs.GetInt("ExperienceForWinCommon"));
        Assert.Contains("[analytics] freerun_win", Log);
    }

    [Fact]
    public void ForScoresWinRaisesTheRoundsTarget()
    {
        StartMode(1);
        Assert.Equal("0/300", Text("ScoreText"));
        Wait(3);
        // After 3 s the timer reads 00:57, so this mode's first round starts at one minute against
        // a 300 target.
        Assert.Equal("00:57", Text("Timer"));
        Trick("Flip");
        Trick("Slide");
        Trick("Dive");
        Trick("Cling");
        // Five tricks with Flip repeated are enough for the 300 target. The first win shows the
        // rating window, stores round 1 and 100 experience.
        Trick("Flip");
        Wait(1.1f);
        Assert.True(Shown("RateUsWindow"));
        Assert.Equal(1, PlayerPrefs.GetInt("FR_ScoresMode_Loc_0_Round"));
        Assert.Equal(100, PlayerPrefs.GetInt("ExperienceForWinCommon"));

        Load("freerun");
        // The next load of round 2 raises the target from 300 to 400 and the time from 60 to 70
        // seconds.
        Assert.Equal("0/400", Text("ScoreText"));
        Assert.Equal("01:10", Text("Timer"));
        Assert.Equal("Round 2", Text("RoundLabel"));
    }

    [Fact]
    public void TimeRunningOutOffersTheVideoThatResurrects()
    {
        StartMode(1);
        // Eighty seconds outlasts the one-minute timer, so time runs out and the reward window
        // opens at 00:00.
        Wait(80);
        Assert.True(Shown("RewardWindow"));
        Assert.Equal("00:00", Text("Timer"));
        Click("GlobalController", "OnPlayReward_Click");
        Wait(0.1f);
        Assert.False(Shown("RewardWindow"));
        Assert.Equal(GlobalControllerFR.GlobalControllerFRState.Play, GlobalControllerFR.Instance.State);
        // The rewarded video puts the state back to Play with 15 seconds. The next check, a second
        // later, shows the timer running again.
        Assert.Equal("00:15", Text("Timer"));
        Assert.Contains("[analytics] Freerun_EndedResource_RewardFinish Scores_mode", Log);
        Wait(1.1f);
        Assert.Equal("00:14", Text("Timer"));
    }

    [Fact]
    public void ClosingTheRewardWindowLoses()
    {
        StartMode(0);
        Touch("DeathZone");
        Wait(2.1f);
        // Closing the reward window that follows the death ends the run instead of continuing it.
        Click("GlobalController", "OnCloseRewardWindow_Click");
        Assert.True(Shown("LoseWindow"));
        Assert.Equal(GlobalControllerFR.GlobalControllerFRState.Lost, GlobalControllerFR.Instance.State);
        Assert.Contains("[analytics] freerun_end", Log);
    }

    [Fact]
    public void RatingIsAskedUntilThePlayerRates()
    {
        StartMode(0);
        Touch("Point1");
        Touch("Point2");
        Touch("Point3");
        Wait(1.1f);
        // The rating button is the one shown on the first win. It opens the store page and stores
        // RateUs as 1, which keeps the window away on the next win.
        Click("GlobalController", "OnRateUs_Click");
        Assert.Contains("[open] https://play.google.com/", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.False(Shown("RateUsWindow"));

        Load("freerun");
        Touch("Point1");
        Touch("Point2");
        Touch("Point3");
        Wait(1.1f);
        Assert.True(Shown("WinWindow"));
        Assert.False(Shown("RateUsWindow"));
    }

    [Fact]
    public void DeathWithTimeLeftKeepsTheTime()
    {
        StartMode(2);
        Wait(5);
        Touch("DeathZone");
        Wait(2.1f);
        Click("GlobalController", "OnPlayReward_Click");
        Wait(0.1f);
        // The timer continues from the time left at death rather than restarting. The player is
        // also put back at Respawn0.
        Assert.Equal("00:53", Text("Timer"));
        Assert.Equal(Find("Respawn0").transform.position, GameObject.FindWithTag("Player").transform.position);
        Assert.Contains("[analytics] Freerun_Death_RewardFinish Checkpoints_for_combo_mode", Log);
    }

    [Fact]
    public void CheckpointsForCombosNeedTheCombo()
    {
        StartMode(2);
        // Without a combo, the point stays shown, the label asks for a two-trick combo and no time
        // is added.
        Touch("ComboPoint1");
        Assert.Equal("00:55", Text("Timer"));
        Assert.Equal("Combo x2 needed", Text("RoundLabel"));
        Assert.True(Shown("ComboPoint1"));

        Trick("Flip");
        Trick("Slide");
        // Two different tricks, then ComboStart, make ComboPoint1 count. It hides and adds ten
        // seconds: 00:55 becomes 01:05.
        Touch("ComboStart");
        Touch("ComboPoint1");
        Assert.Equal("01:05", Text("Timer"));
        Assert.False(Shown("ComboPoint1"));
        Touch("ComboPoint2");
        Touch("ComboPoint3");
        // ComboPoint3 needs three tricks, so Dive is added before touching ComboStart again.
        Assert.Equal("Combo x3 needed", Text("RoundLabel"));
        Trick("Dive");
        Touch("ComboStart");
        Touch("ComboPoint3");
        Touch("ComboPoint4");
        Wait(1.1f);
        // All four combo points count. The win shows the rating window and logs the combo-mode
        // win.
        Assert.Equal("( 04/4 )", Text("CheckpointText"));
        Assert.True(Shown("RateUsWindow"));
        Assert.Contains("[analytics] freerun_checkpoints_for_combo_win", Log);
    }

    [Fact]
    public void OneComboRunsTheTutorialThenTracksInOrder()
    {
        StartMode(3);
        // With no FirstStart stored, mode 3 runs the tutorial track, and finishing it stores
        // FirstStart = 1.
        Assert.Equal("Tutorial", Text("RoundLabel"));
        Assert.True(Shown("StartWindowTutor"));
        Touch("Track0Point1");
        Touch("Track0Point2");
        Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));
        Assert.True(Shown("WinWindow"));

        // The round is set by hand so that the reload shows Track1 and hides Track0.
        PlayerPrefs.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
        Load("freerun");
        Assert.True(Shown("Track1"));
        Assert.False(Shown("Track0"));
        Touch("Track1Point1");
        Touch("Track1Point2");
        // Finishing track 1 advances the round to 2 inside the same scene. Track2 appears and the
        // player is placed at Track2Start without a Load.
        Assert.Equal(2, PlayerPrefs.GetInt("FR_ModeCheckpointForOneCombo_Round"));
        Assert.True(Shown("Track2"));
        Assert.Equal("Round 2", Text("RoundLabel"));
        Assert.Equal(Find("Track2Start").transform.position, GameObject.FindWithTag("Player").transform.position);
        Wait(0.6f);
        Touch("Track2Point1");
        Touch("Track2Point2");
        Wait(1.1f);
        Assert.Contains("[analytics] freerun_checkpoints_for_one_combo_win", Log);
        // After the win on track 2, the stored round is back to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("FR_ModeCheckpointForOneCombo_Round"));
    }

    [Fact]
    public void OneComboRunningOutOffersAVideoThatKeepsTheScore()
    {
        // Presetting FirstStart and the round skips the tutorial and starts on track 1.
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("FR_ModeCheckpointForOneCombo_Round", 1);
        StartMode(3);
        Trick("Flip");
        Wait(1.1f);
        // A single Flip scores 137 in this mode, against 110 in mode 0.
        Assert.Equal("137", Text("ScoreText"));
        Wait(2);
        Assert.True(Shown("RewardWindow"));
        Click("GlobalController", "OnPlayReward_Click");
        Wait(0.1f);
        Assert.False(Shown("RewardWindow"));
        // The rewarded video closes the window and keeps the 137 already scored.
        Assert.Equal("137", Text("ScoreText"));
    }

    [Fact]
    public void RunWithBotWinsWithTheBotsExperience()
    {
        // RandomBot is preset to 2 so the bot is fixed; touching Finish first wins with 300
        // experience.
        PlayerPrefs.SetInt("RandomBot", 2);
        StartMode(8);
        Touch("Finish");
        Wait(0.1f);
        Assert.Equal(300, PlayerPrefs.GetInt("ExperienceForWinCommon"));
        Assert.Contains("[analytics] run_with_bot_win", Log);
    }

    [Fact]
    public void BotReachingTheFinishFirstLoses()
    {
        StartMode(9);
        // Without a preset, starting mode 9 stores a RandomBot value between 0 and 3.
        Assert.InRange(PlayerPrefs.GetInt("RandomBot", -1), 0, 3);
        Wait(11);
        Assert.True(Shown("LoseWindow"));
        Assert.Contains("[analytics] run_with_bot_lose", Log);
        Click("FreeRun", "OnMenuButton_Click");
        // The menu button deletes RandomBot and loads the menu, so the next bot run picks again.
        Assert.False(PlayerPrefs.HasKey("RandomBot"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void TricksScoreWithTheComboAndRepeatsScoreNothing()
    {
        StartMode(0);
        Trick("Flip");
        Wait(1.1f);
        Assert.Equal("110", Text("ScoreText"));
        Trick("Flip");
        // Repeating the same trick shows " + 0" and scores nothing.
        Assert.Equal(" + 0", Text("ScoreTemp"));
        Trick("Slide");
        Wait(1.1f);
        // Slide adds 75 to the 110 from Flip, giving 185.
        Assert.Equal("185", Text("ScoreText"));
        Assert.Equal("+75", Text("ScoreTemp"));
        Wait(2.5f);
        // Dive comes after a 2.5 s pause and adds 70, giving 255.
        Trick("Dive");
        Wait(1.1f);
        Assert.Equal("255", Text("ScoreText"));
        // Stored trick experience must total 240, which is 70 on top of 110 and 60.
        Assert.Equal(70, PlayerPrefs.GetInt("ExperienceForTricks") - 110 - 60);
    }

    [Fact]
    public void PauseHoldsTheTimer()
    {
        StartMode(1);
        Wait(2);
        Click("GlobalController", "OnPauseButton_Click");
        Assert.True(Shown("PausePanel"));
        Wait(5);
        // Five paused seconds leave the timer at 00:58, where it stood after two seconds of play.
        Assert.Equal("00:58", Text("Timer"));
        Click("GlobalController", "OnPauseButton_Click");
        Wait(1.1f);
        Assert.Equal("00:57", Text("Timer"));
    }

    [Theory]
    [InlineData(1, "OnToContinue_Click", "freerun", true)]
    [InlineData(0, "OnToFinal_Click", "freerun", true)]
    [InlineData(0, "OnMenuButton_Click", "menu", true)]
    [InlineData(0, "OnRestart_Click", "freerun", false)]
    public void WinWindowButtonsLoadTheSceneAndPayTheScore(int mode, string button, string scene, bool pays)
    {
        StartMode(mode);
        Trick("Flip");
        // Mode 1 wins by four different tricks; mode 0 wins by a Flip and all three points.
        if (mode == 1)
        {
            Trick("Slide");
            Trick("Dive");
            Trick("Cling");
        }
        else
        {
            Touch("Point1");
            Touch("Point2");
            Touch("Point3");
        }
        Wait(1.1f);
        // FR_ScoreGlobal is a float. It is truncated here and must match the TopScore key for
        // location 0 and this mode.
        int score = (int)PlayerPrefs.GetFloat("FR_ScoreGlobal");
        Assert.Equal(score, PlayerPrefs.GetInt("TopScore_0_" + mode));
        Assert.True(PlayerPrefs.HasKey("BestTime_0_" + mode));
        // Only log text written after the click is searched, so the earlier load of freerun cannot
        // satisfy the scene check.
        int logged = Log.Length;
        Click("WinWindow", button);
        Assert.Contains("[scene] " + scene, Log.Substring(logged));
        // Every button pays the score into PayScores except Restart, which leaves 0.
        Assert.Equal(pays ? score : 0, PlayerPrefs.GetInt("PayScores"));
    }

    [Fact]
    public void QuitReportsAndResetsTheRound()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("FR_ModeCheckpointForOneCombo_Round", 2);
        StartMode(7);
        // Quitting from mode 7 with round 2 stored resets the one-combo round to 1 and logs the
        // exit with 0.
        Host.Quit();
        Assert.Equal(1, PlayerPrefs.GetInt("FR_ModeCheckpointForOneCombo_Round"));
        Assert.Contains("[analytics] OnFreerunChecpointsForOneComboExit 0", Log);
    }
}
