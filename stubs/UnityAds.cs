// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No ad network is reached: every
// placement is ready once Initialize ran, and Show prints the placement and answers Finished.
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
        static bool initialized;

        public static bool isShowing { get { return false; } }

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool isReady(string placementId = null) { return initialized; }
        public static bool IsReady(string placementId = null) { return initialized; }

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Console.WriteLine("Unity Ads shows placement '" + placementId + "'");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }

        internal static void Reset() { initialized = false; }
    }
}
