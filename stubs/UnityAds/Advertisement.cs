// Stand-in for Unity Ads (UnityEngine.Advertisements), written from its callers in src/ (MnUnityAds,
// UnityAdsVideo). Once initialized with a non-empty game id, every non-empty placement is ready. A
// show reports its result to the options' callback: Failed when not ready; the viewer skips what may
// be skipped, and as in Unity's default setup only the "video" placement may be, so it is Skipped and
// every other placement Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId, bool testMode) { Advertisement.gameId = gameId; }
        public static bool IsReady(string placementId) { return !string.IsNullOrEmpty(gameId) && !string.IsNullOrEmpty(placementId); }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = !IsReady(placementId) ? ShowResult.Failed : placementId == "video" ? ShowResult.Skipped : ShowResult.Finished;
            options?.resultCallback?.Invoke(result);
        }
    }
}
