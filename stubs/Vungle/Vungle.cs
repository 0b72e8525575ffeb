// Stand-in for the Vungle SDK (static Unity plugin API), written from its callers in src/ (MnVungle,
// VungleVideo). Once initialized with a non-empty app id for this platform an ad is playable. A play
// uses it up and reports its finish: an incentivized ad is watched to the end, any other is skipped;
// then the next ad is playable. Pausing makes no ad playable and resuming playable again, each reported.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    static bool initialized, available, paused;

    public static event Action<bool> adPlayableEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string androidAppId, string iosAppId, string winAppId)
    {
        initialized = !string.IsNullOrEmpty(Application.platform == RuntimePlatform.IPhonePlayer ? iosAppId : androidAppId);
        paused = false;
        SetAvailable(initialized);
    }

    static void SetAvailable(bool value)
    {
        available = value;
        if (!paused) adPlayableEvent?.Invoke(value);
    }

    public static bool isAdvertAvailable() { return available && !paused; }

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        if (!isAdvertAvailable()) return;
        object incentivized;
        options.TryGetValue("incentivized", out incentivized);
        SetAvailable(false);
        onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = incentivized is bool b && b });
        SetAvailable(initialized);
    }

    public static void onPause()
    {
        paused = true;
        adPlayableEvent?.Invoke(false);
    }
    public static void onResume()
    {
        paused = false;
        adPlayableEvent?.Invoke(available);
    }
}
