/*
 * Starts the game into the menu and checks first-run seeding, build-parameter overrides, level
 * buttons, energy use, the scene picked for each mode and level, and developer and cheat actions.
 * Results are read through stored preferences, object visibility, the loaded scene name and the
 * log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// activeSelf ignores parents, so only the object's own flag is checked.
    /// </summary>
    static bool Shown(string name) { return Find(name).activeSelf; }

    [Fact]
    public void MenuStartSeedsEnergyAndUnlocksLevelOne()
    {
        StartGame();
        // After a first start, Energy is 3, written as 10 minus 7, and level 1 is unlocked.
        Assert.Equal(10 - 7, PlayerPrefs.GetInt("Energy"));
        Assert.Equal(1, PlayerPrefs.GetInt("level1enabled"));
        Assert.False(Shown("Level1Lock"));
        Assert.True(Shown("TitlePanel"));

        PlayerPrefs.SetInt("notFirst", 1);
        PlayerPrefs.SetInt("Energy", 9);
        // With notFirst set, the stored 9 energy is kept. ShowMenu opens the levels panel instead
        // of the title.
        PlayerPrefs.SetInt("ShowMenu", 1);
        Load("menu");
        Assert.Equal(9, PlayerPrefs.GetInt("Energy"));
        Assert.False(Shown("TitlePanel"));
        Assert.True(Shown("LevelsPanel"));
    }

    [Fact]
    public void ProAndScreenshotBuildsOpenEverything()
    {
        try
        {
            AMConfigsParser.AMBuildParamsInside.payment = "pro";
            AMConfigsParser.AMBuildParamsInside.build_type = "screenshot";
            StartGame();
        }
        finally
        {
            // The build parameters are static, so the finally block puts back the free release
            // values before any assertion can fail.
            AMConfigsParser.AMBuildParamsInside.payment = "free";
            AMConfigsParser.AMBuildParamsInside.build_type = "release";
        }
        Assert.Equal(1, PlayerPrefs.GetInt("EnergyBought"));
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.True(AMEvents.Ad.Banner.IsAdDisabled());
        Assert.Equal(1, PlayerPrefs.GetInt("notFirst"));
        Assert.Equal(1, PlayerPrefs.GetInt("level12enabled"));
        // The pro screenshot build buys energy, turns ads off, skips the first run, unlocks level
        // 12 and pays 900000.
        Assert.Equal(900000, PlayerPrefs.GetInt("PayScores"));
    }

    [Fact]
    public void LevelButtonShowsNumberDistanceSkullsLockAndFlag()
    {
        PlayerPrefs.SetInt("level2enabled", 1);
        StartGame();
        Assert.Equal("1", Find("Level1Number").GetComponent<Text>().text);
        Assert.Equal("350M", Find("Level1Distance").GetComponent<Text>().text);
        Assert.True(Shown("Level1Flag"));
        // Level 2 is unlocked by preference but has no flag, while level 1 does.
        Assert.False(Shown("Level2Flag"));
        Assert.True(Shown("Level3Lock"));
        Assert.Equal("blackSkull", Find("Level5Skull2").GetComponent<Image>().sprite.name);
        // Level 5's second skull is black and its third has no sprite.
        Assert.Null(Find("Level5Skull3").GetComponent<Image>().sprite);

        Object.Destroy(CustomeBalance.instance);
        var copy = Object.Instantiate(Find("Level3"), new Vector3(0, 0, 0), Quaternion.identity);
        Host.Settle();
        // With the balance instance destroyed, a fresh copy of Level3 still labels its distance
        // 400M.
        Assert.Equal("400M", copy.GetComponentInChildren<LevelEnabled>().distLabel.text);
    }

    [Fact]
    public void OpenLevelSpendsEnergyAndLoadsTheStoryScene()
    {
        StartGame();
        Click("Main", "ChooseStory");
        // A locked level plays the locked sound and stays in the menu.
        Click("Level2", "SelectLevel");
        Assert.Contains("[sound] menu_level_locked", Log);
        Assert.Equal("menu", Application.loadedLevelName);

        Click("Level1", "SelectLevel");
        Assert.Equal("game_Street", Application.loadedLevelName);
        // Opening level 1 takes Energy from 3 to 4 and stores level, map and mode.
        Assert.Equal(4, PlayerPrefs.GetInt("Energy"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Street", PlayerPrefs.GetString("Map"));
        Assert.Equal("Story", PlayerPrefs.GetString("GameMode"));
    }

    [Theory]
    [InlineData("Story", "Level4", "game_Train")]
    [InlineData("Story", "Level6", "game_Const")]
    [InlineData("Bonebreaker", "Level1", "game_ragdoll")]
    public void ModeAndLevelPickTheScene(string mode, string level, string scene)
    {
        StartGame();
        Click("Main", "OpenLevels");
        // GameMode is static and set between OpenLevels and the click, so the click reads the mode
        // under test.
        LevelSelect.GameMode = mode;
        Click(level, "SelectLevel");
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void RunnersPlayOnARandomMap()
    {
        StartGame();
        LevelSelect.GameMode = "Runners";
        Click("Level1", "SelectLevel");
        // Runners mode picks one of three maps and loads game_ plus that map name.
        Assert.Contains(PlayerPrefs.GetString("Map"), new[] { "Street", "Port", "Roof" });
        Assert.Equal("game_" + PlayerPrefs.GetString("Map"), Application.loadedLevelName);
    }

    [Fact]
    public void SpentEnergyLocksAndBoughtEnergyIsNeverSpent()
    {
        StartGame();
        Click("Main", "ChooseStory");
        PlayerPrefs.SetInt("Energy", 10);
        Click("Level1", "SelectLevel");
        // At 10 stored Energy the level refuses to open.
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Contains("[sound] menu_level_locked", Log);

        PlayerPrefs.SetInt("EnergyBought", 1);
        Click("Level1", "SelectLevel");
        Assert.Equal("game_Street", Application.loadedLevelName);
        // With EnergyBought set, the level opens and Energy stays at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("Energy"));
    }

    [Fact]
    public void FirstPlayShowsTheIntroAndLevelButtonsStoreTheLevel()
    {
        StartGame();
        Click("Main", "Level_12");
        Assert.Equal(12, PlayerPrefs.GetInt("Level"));
        Click("Main", "CustomePlayButtonClick");
        // On a first play the play button loads the intro; once notFirst is set it stays in the
        // menu.
        Assert.Equal("intro", Application.loadedLevelName);

        Load("menu");
        PlayerPrefs.SetInt("notFirst", 1);
        Click("Main", "CustomePlayButtonClick");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void DevToolsResetAndOpen()
    {
        StartGame();
        Click("Main", "OpenLevels");
        Assert.Equal(1, PlayerPrefs.GetInt("level18enabled"));
        Click("Main", "ResetLevels");
        // ResetLevels clears level 4 but leaves level 5 enabled.
        Assert.Equal(0, PlayerPrefs.GetInt("level4enabled"));
        Assert.Equal(1, PlayerPrefs.GetInt("level5enabled"));
        PlayerPrefs.SetInt("Energy", 8);
        Click("Main", "RestoreEnergy");
        // RestoreEnergy sets the stored Energy back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Energy"));

        PlayerPrefs.SetString("YourName", "runner");
        PlayerPrefs.SetInt("Record", 500);
        var main = Find("Main").GetComponent<LevelSelect>();
        main.ResetRecord = true;
        // ResetRecord is set on the existing component before copying it. The copy wipes the name
        // and record right after Instantiate, without a Settle.
        Object.Instantiate(main, new Vector3(0, 0, 0), Quaternion.identity);
        Assert.False(PlayerPrefs.HasKey("YourName"));
        Assert.Equal(0, PlayerPrefs.GetInt("Record"));
    }

    [Fact]
    public void ThreeTapsAndTheCheckOpenAllContent()
    {
        StartGame();
        Click("Main", "Cheat");
        Click("Main", "Cheat");
        Click("Canvas", "OnCheckCheat_Click");
        Click("Main", "Cheat");
        // Taps made before a check do not carry past it: two taps, a check, then one tap and a
        // check unlock nothing.
        Click("Canvas", "OnCheckCheat_Click");
        Assert.Equal(0, PlayerPrefs.GetInt("notFirst"));

        for (int i = 0; i < 3; i++) Click("Main", "Cheat");
        Click("Canvas", "OnCheckCheat_Click");
        Assert.Equal(1, PlayerPrefs.GetInt("notFirst"));
        Assert.Equal(1, PlayerPrefs.GetInt("level12enabled"));
        // Three taps followed by a check skip the first run, unlock level 12 and store 10000
        // stars.
        Assert.Equal(10000, PlayerPrefs.GetInt("stars"));
    }
}
