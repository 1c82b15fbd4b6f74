// Stand-in for the publisher SDK's CustomResourcesManager: the plugin's object, in the game's first
// scene and kept across scene loads. The plugin has started once its object has woken;
// isInitPlugin calls back then.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CustomCode
{
    public class CustomResourcesManager : MonoBehaviour
    {
        static bool pluginStarted;
        static readonly List<Action> waiting = new List<Action>();
        internal static CustomResourcesManager current;

        /// <summary>Seconds that must pass after an interstitial before the next one shows.</summary>
        public int amEventsInterstitialDelay;

        public static void isInitPlugin(Action callback)
        {
            if (pluginStarted) callback();
            else waiting.Add(callback);
        }

        void Awake()
        {
            current = this;
            DontDestroyOnLoad(gameObject);
            pluginStarted = true;
            foreach (var callback in waiting.ToArray()) callback();
            waiting.Clear();
        }
    }
}
