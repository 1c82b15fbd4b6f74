/*
 * Checks the interstitial and rewarded-video policy end to end. Each test starts the game, drives
 * it through the GameTest helpers and asserts on the ad and analytics lines in Log and on which
 * windows are active. Static switches, PlayerPrefs keys and the network and ad flags are set
 * directly to put the policy into each situation.
 */
using System;
using CustomCode;
using UnityEngine;
using Xunit;

public class AdsPolicyTests : GameTest
{
    const string Shown = "[ad] interstitial plays";

    /// <summary>The menu once the ads policy has copied the balance.</summary>
    static CustomeInterstitial Policy()
    {
        StartGame();
        return CustomeInterstitial.instance;
    }

    [Fact]
    public void ShowsOnlyWhenNotBlockedPastTheWindowAndWithAds()
    {
        var policy = Policy();
        Assert.Equal(30, GameObject.Find("CustomResourcesManager").GetComponent<CustomResourcesManager>().amEventsInterstitialDelay);
        policy.Show();
        Assert.DoesNotContain(Shown, Log);

        // Once the block window is over, a set blockInterstitial flag and a disabled ad should
        // each keep Show silent; the single assert below covers both calls.
        BlockWindowOver();
        CustomeInterstitial.blockInterstitial = true;
        policy.Show();
        CustomeInterstitial.blockInterstitial = false;
        AMEvents.Ad.Banner.DisableAd();
        policy.Show();
        Assert.DoesNotContain(Shown, Log);

        // The test relies on deleting the AdDisabled key to undo DisableAd. With a block start set
        // 20 seconds back, the next Show plays and also logs the interstitial request.
        PlayerPrefs.DeleteKey("AMEvents.AdDisabled");
        PlayerPrefs.SetString("StartBlockTimeBetweenRewardAndInterstitial", DateTime.Now.AddSeconds(-20).ToString());
        policy.Show();
        Assert.Contains(Shown, Log);
        Assert.Contains("[analytics] InterstitialRequest", Log);
    }

    [Fact]
    public void SceneLoadKeepsThePolicyAndItsBlockWindow()
    {
        // The chance is set before the scene load. The interstitial after the lose flow therefore
        // shows that the same instance, and its block window, survive the load.
        Policy().ADSPercStoryLose = 100;
        BlockWindowOver();
        PlayerPrefs.SetInt("ChosenMode", 0);
        Load("freerun");
        Touch("DeathZone");
        Wait(2.1f);
        Click("GlobalController", "OnCloseRewardWindow_Click");
        Assert.Contains(Shown, Log);
    }

    [Fact]
    public void ResultChancesOfNoneAndAll()
    {
        var policy = Policy();
        BlockWindowOver();
        // Chances of 0 and 100 make each outcome certain. So 20 rounds of all four results must
        // show nothing, and one BonebreakerWin at 100 must show.
        policy.ADSPercStoryWin = policy.ADSPercStoryLose = policy.ADSPercRunnerWin = policy.ADSPercBonebreakerWin = 0;
        for (int i = 0; i < 20; i++)
        {
            policy.StoryWin();
            policy.StoryLose();
            policy.RunnerWin();
            policy.BonebreakerWin();
        }
        Assert.DoesNotContain(Shown, Log);
        policy.ADSPercBonebreakerWin = 100;
        policy.BonebreakerWin();
        Assert.Contains(Shown, Log);
    }

    [Fact]
    public void PlayRewardShowsAVideoAndRestartsTheBlockWindow()
    {
        var policy = Policy();
        BlockWindowOver();
        PlayerPrefs.SetString("RewardTime", DateTime.Now.AddHours(-1).ToString());
        policy.PlayReward();
        Assert.False(PlayerPrefs.HasKey("RewardTime"));
        Assert.Contains("[ad] rewarded video plays", Log);
        Assert.Contains("[analytics] RewardVideoRequest", Log);
        // PlayReward clears RewardTime at once. After the short wait it has been written again,
        // within 5 seconds of now, and that fresh time blocks the next Show.
        Wait(0.04f);
        Assert.True((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("RewardTime"))).TotalSeconds < 5);
        policy.Show();
        Assert.DoesNotContain(Shown, Log);
    }

    [Theory]
    [InlineData("first time", true)]
    [InlineData("cooldown over", true)]
    [InlineData("setting off", false)]
    [InlineData("cooldown", false)]
    [InlineData("offline", false)]
    [InlineData("no video", false)]
    public void LoseRewardIsOfferedOnlyWhenReady(string situation, bool offered)
    {
        StartGame();
        PlayerPrefs.SetInt("ChosenMode", 0);
        Load("freerun");
        // Each situation changes one input before the player dies. A RewardTime two minutes old
        // still allows the offer while one set to now blocks it, so the cooldown lies between
        // those two.
        if (situation == "cooldown over") PlayerPrefs.SetString("RewardTime", DateTime.Now.AddMinutes(-2).ToString());
        if (situation == "cooldown") PlayerPrefs.SetString("RewardTime", DateTime.Now.ToString());
        if (situation == "setting off") CustomeBalance.RewardAbilityAfterLose = false;
        if (situation == "offline") Application.internetReachability = NetworkReachability.NotReachable;
        if (situation == "no video") AMEvents.Ad.loaded = false;
        Touch("DeathZone");
        Wait(2.1f);
        Assert.Equal(offered, Find("RewardWindow").activeSelf);
        Assert.Equal(!offered, Find("LoseWindow").activeSelf);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void WinWindowOffersTwiceTheRewardOnlyWhenReady(bool recentReward, bool offered)
    {
        StartGame();
        PlayerPrefs.SetInt("ChosenMode", 0);
        Load("freerun");
        // Touching the three points wins the run; a RewardTime set just now hides the
        // double-reward button while the win window still opens.
        if (recentReward) PlayerPrefs.SetString("RewardTime", DateTime.Now.ToString());
        Touch("Point1");
        Touch("Point2");
        Touch("Point3");
        Wait(1.1f);
        Assert.True(Find("WinWindow").activeSelf);
        Assert.Equal(offered, Find("Reward2x").activeSelf);
    }
}
