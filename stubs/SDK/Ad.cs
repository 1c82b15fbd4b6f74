// Stand-in for the publisher SDK's ads (AMEvents.Ad). Nothing is shown: an ad that plays prints
// its kind and raises its events on a later frame, as a real ad does. Ads are loaded unless the
// host unloads them with `loaded`.
using System;
using UnityEngine;

namespace AMEvents
{
    public static class Ad
    {
        /// <summary>Host side: whether the network has ads ready.</summary>
        public static bool loaded = true;

        public static event Action CrossClicked;

        public static void EnableCross(bool enable) { Console.WriteLine("[ad] cross-promotion " + (enable ? "on" : "off")); }

        /// <summary>Host side: the player taps the cross-promotion.</summary>
        public static void TapCross() { CrossClicked?.Invoke(); }

        public static class RewardedVideo
        {
            static bool playing;

            public static event Action Ready;
            public static event Action Closed;
            public static event Action<int> Success;

            public static bool IsReady() { return loaded && !playing; }

            /// <summary>The video plays to its end: Success then Closed; then the next one loads
            /// and Ready is raised.</summary>
            public static void Show()
            {
                if (!IsReady()) return;
                playing = true;
                Console.WriteLine("[ad] rewarded video plays");
                Host.Later(() =>
                {
                    playing = false;
                    Success?.Invoke(1);
                    Closed?.Invoke();
                    Host.Later(() => { if (IsReady()) Ready?.Invoke(); });
                });
            }
        }

        public static class Interstitial
        {
            static bool playing;
            static double lastShown = double.NegativeInfinity;

            public static event Action Closed;
            public static event Action Impression;

            public static bool IsReady() { return loaded && !playing; }

            /// <summary>Ready, ads not disabled, and the plugin's interstitial delay has passed
            /// since the last one.</summary>
            public static bool IsCommercialReady()
            {
                int delay = CustomCode.CustomResourcesManager.current ? CustomCode.CustomResourcesManager.current.amEventsInterstitialDelay : 0;
                return IsReady() && !Banner.IsAdDisabled() && Host.now - lastShown >= delay;
            }

            public static void Show()
            {
                if (!IsCommercialReady()) return;
                playing = true;
                lastShown = Host.now;
                Console.WriteLine("[ad] interstitial plays");
                Host.Later(() =>
                {
                    playing = false;
                    Impression?.Invoke();
                    Closed?.Invoke();
                });
            }
        }

        /// <summary>The no-ads state is saved with the player's data.</summary>
        public static class Banner
        {
            const string Key = "AMEvents.AdDisabled";

            public static void DisableAd() { PlayerPrefs.SetInt(Key, 1); }

            public static bool IsAdDisabled() { return PlayerPrefs.GetInt(Key) == 1; }
        }
    }
}
