// Stand-in for the Chartboost SDK, written from its callers in src/ (MnChartboost and the
// ChartboostAds adapters). After CreateWithAppId with an app id and signature, caching at a named
// location succeeds; a show uses up the cached ad, reports its close (a rewarded video completes
// first) and, with auto-caching on, caches the next one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBImpressionError { SessionNotStarted, InvalidLocation }

    /// <summary>One object per name, so locations compare by reference.</summary>
    public class CBLocation
    {
        static Dictionary<string, CBLocation> all = new Dictionary<string, CBLocation>();
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static CBLocation locationFromName(string name)
        {
            name = name ?? "";
            if (!all.TryGetValue(name, out CBLocation location)) all[name] = location = new CBLocation(name);
            return location;
        }
        public override string ToString() { return name; }
    }

    public class CBInPlay
    {
        readonly CBLocation location;
        internal CBInPlay(CBLocation location) { this.location = location; }
        public void show() { Debug.Log("Chartboost in-play shown: " + location); }
    }

    public static class Chartboost
    {
        static bool started, autoCache = true;
        static HashSet<(string, CBLocation)> cached = new HashSet<(string, CBLocation)>();

        public static event Action<CBLocation> didCacheInterstitial, didCloseInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didCacheRewardedVideo, didCloseRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCacheInPlay;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;
        public static event Action<CBLocation> didCacheMoreApps, didCloseMoreApps;
        public static event Action<CBLocation> didClickMoreApps;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;

        public static void CreateWithAppId(string appId, string appSignature)
        {
            started = !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSignature);
            cached.Clear();
        }
        public static void setAutoCacheAds(bool value) { autoCache = value; }

        static void Cache(string kind, CBLocation location, Action<CBLocation> done, Action<CBLocation, CBImpressionError> fail)
        {
            if (!started) { fail?.Invoke(location, CBImpressionError.SessionNotStarted); return; }
            if (location.ToString() == "") { fail?.Invoke(location, CBImpressionError.InvalidLocation); return; }
            cached.Add((kind, location));
            done?.Invoke(location);
        }
        static bool Take(string kind, CBLocation location) { return cached.Remove((kind, location)); }
        static void AutoCache(string kind, CBLocation location, Action<CBLocation> done)
        {
            if (autoCache && !cached.Contains((kind, location))) Cache(kind, location, done, null);
        }

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(("inter", location)); }
        public static void cacheInterstitial(CBLocation location) { Cache("inter", location, didCacheInterstitial, didFailToLoadInterstitial); }
        /// <summary>
        /// Raises the close at once without showing anything, where the SDK displays the ad and
        /// reports the close only when the user dismisses it.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            if (!Take("inter", location)) return;
            didCloseInterstitial?.Invoke(location);
            AutoCache("inter", location, didCacheInterstitial);
        }

        public static bool hasRewardedVideo(CBLocation location) { return cached.Contains(("video", location)); }
        public static void cacheRewardedVideo(CBLocation location) { Cache("video", location, didCacheRewardedVideo, didFailToLoadRewardedVideo); }
        /// <summary>
        /// A cached video completes at once with a reward of 1 and then closes, where in the SDK
        /// the user watches the video and the reward amount comes from the app's settings.
        /// </summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (!Take("video", location)) return;
            didCompleteRewardedVideo?.Invoke(location, 1);
            didCloseRewardedVideo?.Invoke(location);
            AutoCache("video", location, didCacheRewardedVideo);
        }

        public static bool hasInPlay(CBLocation location) { return cached.Contains(("inplay", location)); }
        public static void cacheInPlay(CBLocation location) { Cache("inplay", location, didCacheInPlay, didFailToLoadInPlay); }
        public static CBInPlay getInPlay(CBLocation location) { return Take("inplay", location) ? new CBInPlay(location) : null; }

        public static bool hasMoreApps(CBLocation location) { return cached.Contains(("more", location)); }
        public static void cacheMoreApps(CBLocation location) { Cache("more", location, didCacheMoreApps, didFailToLoadMoreApps); }
        public static void showMoreApps(CBLocation location)
        {
            if (!Take("more", location)) return;
            didCloseMoreApps?.Invoke(location);
            AutoCache("more", location, didCacheMoreApps);
        }
    }
}
