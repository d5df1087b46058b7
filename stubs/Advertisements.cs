// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are fetched; it prints
// which ad would show, and a rewarded video always reports that it was watched to the end.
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
        internal static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady() => initialized;

        public static void Show() => Engine.Print("[ad] interstitial showed");

        public static void Show(string zoneId, ShowOptions options)
        {
            Engine.Print("[ad] rewarded video " + zoneId + " showed");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
