using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh device (no stored values, online, ads loaded) with the example's
/// scenes, and keeps what the game logs.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AMEvents.Ad.loaded = true;
        Time.timeScale = 1;
        Scenes.Register();
    }

    protected string Log { get { return log.ToString(); } }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Settle();
    }

    protected static void Wait(float seconds) { Host.Step(seconds); }

    protected static GameObject Find(string name) { return Scenes.Objects[name]; }

    /// <summary>A button press, as the example's click command sends it.</summary>
    protected static void Click(string name, string method)
    {
        Find(name).SendMessage(method);
        Host.Settle();
    }
}
