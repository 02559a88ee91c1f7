// Stand-in for the Unity Ads service (UnityEngine.Advertisements): shows nothing, prints, reports Finished
// (or the result a test or the host sets).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            isInitialized = true;
            EngineHost.Print("Ads initialized: " + gameId);
        }

        public static bool IsReady() { return ready; }
        public static bool IsReady(string placementId) { return ready; }
        public static void Show() { Show(null, null); }
        public static void Show(string placementId) { Show(placementId, null); }

        /// <summary>
        /// Shows nothing, calls back at once with the set result; Unity Ads calls back when the ad
        /// closes.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            EngineHost.Print("Ad shown: " + (placementId ?? "default"));
            options?.resultCallback?.Invoke(result);
        }
    }
}
