// Stand-in for the Unity Ads SDK, which can't be had here: once initialised a video is ready; it
// prints a line and plays to the end.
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

        public static void Initialize(string gameId) { initialized = true; }
        public static bool IsReady() { return initialized; }

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Console.WriteLine("ad: Unity Ads " + placementId + ", full screen");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
