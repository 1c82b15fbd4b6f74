using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Ends the previous test's run and gives each test a fresh device (no stored values, online, ads
/// loaded); StartGame launches the game as the example does. Keeps what the game logs.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Host.Quit();
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AMEvents.Ad.loaded = true;
        Time.timeScale = 1;
        // No scene for longer than the plugin's interstitial delay: no earlier ad counts.
        Wait(31);
    }

    protected static void StartGame() { Program.Start(); }

    protected string Log { get { return log.ToString(); } }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Settle();
    }

    protected static void Wait(float seconds) { Host.Step(seconds); }

    protected static GameObject Find(string name) { return Scenes.Objects[name]; }

    /// <summary>Moves who (the player by default) onto the trigger and steps one frame, as the
    /// example's touch command does.</summary>
    protected static void Touch(string trigger, string who = null)
    {
        var mover = who == null ? GameObject.FindWithTag("Player") : Find(who);
        mover.transform.position = Find(trigger).transform.position;
        Wait(Host.FrameSeconds);
    }

    /// <summary>The ads policy's block window, started an hour ago.</summary>
    protected static void BlockWindowOver()
    {
        PlayerPrefs.SetString("StartBlockTimeBetweenRewardAndInterstitial", DateTime.Now.AddHours(-1).ToString());
    }

    /// <summary>A button press, as the example's click command sends it.</summary>
    protected static void Click(string name, string method)
    {
        Find(name).SendMessage(method);
        Host.Settle();
    }
}
