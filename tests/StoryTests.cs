/*
 * Plays the Street story scene, where the hero runs into an obstacle and dies. A life-for-video
 * panel then offers a rewarded continue. Scene props such as a flickering mesh, blinking lamps and
 * a low zone are checked by position and time.
 */
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
    /// <summary>The hero runs into the obstacle and dies.</summary>
    static void RunIntoTheObstacle()
    {
        StartGame();
        Load("game_Street");
        Wait(3);
    }

    static bool Shown(string name) { return Find(name).activeSelf; }

    [Fact]
    public void VideoContinuesTheRun()
    {
        RunIntoTheObstacle();
        Assert.True(Shown("LifeForVideo"));
        Assert.True(Shown("BlackBackground"));
        Assert.False(Shown("Interface"));
        int hearts = GAME_CONTROLLER.heartCount;
        // Buttons is switched off by hand, so its return shows the reward restores it.
        Find("Buttons").SetActive(false);

        Click("LifeForVideo", "PLayReward");
        // Music is muted to 0 while the video plays and returns to 0.7 once the run resumes.
        Assert.Equal(0f, MusicPlayer.Instance.Volume);
        Wait(0.6f);
        Assert.False(Shown("LifeForVideo"));
        Assert.False(Shown("BlackBackground"));
        Assert.True(Shown("Interface"));
        Assert.True(Shown("Buttons"));
        // The continue costs one heart and stores RewardTime.
        Assert.Equal(hearts - 1, GAME_CONTROLLER.heartCount);
        Assert.Equal(0.7f, MusicPlayer.Instance.Volume);
        Assert.True(PlayerPrefs.HasKey("RewardTime"));
        float z = Find("Hero").transform.position.z;
        Wait(1);
        // In one second the hero moves more than 4 units forward, so running has resumed.
        Assert.True(Find("Hero").transform.position.z > z + 4);

        Touch("Obstacle");
        // A second hit on the obstacle goes straight to the menu.
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void TestRewardModeContinuesAfterAnInterstitial()
    {
        StartGame();
        LevelSelect.TestRewardMode = true;
        try
        {
            Load("game_Street");
            Wait(3);
            BlockWindowOver();
            Click("LifeForVideo", "PLayReward");
            Assert.Contains("[ad] interstitial plays", Log);
            Wait(0.6f);
        }
        finally
        {
            // TestRewardMode is static and is reset in finally. In that mode the reward plays an
            // interstitial and still continues the run.
            LevelSelect.TestRewardMode = false;
        }
        Assert.False(Shown("LifeForVideo"));
        Assert.True(Find("Hero").GetComponent<move>().enabled);
    }

    [Fact]
    public void NoVideoKeepsThePanelAndCancelEndsTheRun()
    {
        RunIntoTheObstacle();
        AMEvents.Ad.loaded = false;
        Click("LifeForVideo", "PLayReward");
        Wait(0.6f);
        // With no video loaded, the reward click plays the locked sound and the panel stays.
        Assert.Contains("[sound] menu_level_locked", Log);
        Assert.True(Shown("LifeForVideo"));

        // Cancel plays the fail sound and ends the run in the menu.
        Click("LifeForVideo", "Cancel");
        Assert.Contains("[sound] menu_buy_fail", Log);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void MeshFlickersOnlyNearTheHero()
    {
        StartGame();
        Load("game_Street");
        var hero = Find("Hero");
        // move is disabled so the hero stays where it is placed.
        hero.GetComponent<move>().enabled = false;
        var mesh = Find("FlickerMesh").GetComponent<SkinnedMeshRenderer>();
        Wait(0.5f);
        Assert.True(mesh.enabled);
        hero.transform.position = new Vector3(0, 10, 29);
        Wait(0.04f);
        // At z 29 the mesh is off; back at z 20 it is on and stays on.
        Assert.False(mesh.enabled);
        hero.transform.position = new Vector3(0, 10, 20);
        Wait(0.04f);
        Assert.True(mesh.enabled);
        Wait(0.5f);
        Assert.True(mesh.enabled);
    }

    [Fact]
    public void LightsBlinkInBothOrders()
    {
        StartGame();
        Load("game_Street");
        Wait(0.6f);
        // After 0.6 s, Lamp is off and Lamp2 is on; half a second later they swap.
        Assert.False(Shown("Lamp"));
        Assert.True(Shown("Lamp2"));
        Wait(0.5f);
        Assert.True(Shown("Lamp"));
        Assert.False(Shown("Lamp2"));
    }

    [Fact]
    public void LowHidesTheFloorWhileSomethingStaysAndMoveRuns()
    {
        StartGame();
        Load("game_Street");
        Wait(1);
        // After one second the hero is about 5 units along z.
        Assert.InRange(Find("Hero").transform.position.z, 4.9f, 5.1f);
        // This quaternion turns the hero 90 degrees about y, so the next second's run moves it
        // about 5 units along x.
        Find("Hero").transform.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
        Wait(1);
        Assert.InRange(Find("Hero").transform.position.x, 4.9f, 5.1f);
        Find("Hero").GetComponent<move>().enabled = false;
        Touch("LowZone");
        Assert.True(Shown("c_low"));
        Wait(Host.FrameSeconds);
        // c_low shows on the frame the hero enters LowZone and is hidden again one frame later.
        Assert.False(Shown("c_low"));
    }
}
