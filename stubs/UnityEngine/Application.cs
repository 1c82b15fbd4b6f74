// Stand-in for the Unity engine's Application. internetReachability is the device's network:
// reachable by default, and the host may switch it.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string loadedLevelName { get; internal set; }

        public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }

        /// <summary>At the end of the frame, destroys the current scene's objects, but those kept
        /// with DontDestroyOnLoad, and builds the scene the host registered under that name.</summary>
        public static void LoadLevel(string name) { Host.Load(name); }
    }
}
