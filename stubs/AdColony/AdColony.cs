// Stand-in for the AdColony SDK (legacy static API), written from its callers in src/ (MnAdColony,
// AdColonyVideo, AdColonyV4VC). Zones named in Configure with an app id are available; a show uses
// up the zone's ad, reports its end (a V4VC show rewards) and the zone fills again.
using System;

public static class AdColony
{
    static System.Collections.Generic.HashSet<string> zones = new System.Collections.Generic.HashSet<string>();
    static System.Collections.Generic.HashSet<string> available = new System.Collections.Generic.HashSet<string>();

    public static event Action<bool, string> OnAdAvailabilityChange;
    public static event Action<bool> OnVideoFinished;
    public static event Action<bool, string, int> OnV4VCResult;

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones.Clear();
        available.Clear();
        if (string.IsNullOrEmpty(appId)) return;
        foreach (string zone in zoneIds)
            if (!string.IsNullOrEmpty(zone) && zones.Add(zone)) SetAvailable(zone, true);
    }

    static void SetAvailable(string zone, bool value)
    {
        if (value) available.Add(zone); else available.Remove(zone);
        OnAdAvailabilityChange?.Invoke(value, zone);
    }

    public static bool IsVideoAvailable(string zone) { return zone != null && available.Contains(zone); }
    public static bool IsV4VCAvailable(string zone) { return IsVideoAvailable(zone); }
    public static string StatusForZone(string zone)
    {
        return zone == null || !zones.Contains(zone) ? "invalid" : available.Contains(zone) ? "active" : "loading";
    }

    public static bool ShowVideoAd(string zone) { return Play(zone, false); }
    public static bool ShowV4VC(bool popup, string zone) { return Play(zone, true); }

    static bool Play(string zone, bool v4vc)
    {
        if (!IsVideoAvailable(zone)) return false;
        SetAvailable(zone, false);
        if (v4vc) OnV4VCResult?.Invoke(true, zone, 1); else OnVideoFinished?.Invoke(true);
        SetAvailable(zone, true);
        return true;
    }
}
