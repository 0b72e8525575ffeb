// Stand-in for the AppLovin SDK (static Unity plugin API), written from its callers in src/
// (MnAppLovin, AppLovinInterstitial, AppLovinRewarded). Once initialized with a non-empty SDK key,
// loads succeed; every event reaches the listener object as SendMessage("onAppLovinEventReceived", marker).
using UnityEngine;

public static class AppLovin
{
    static string sdkKey, listener;
    static bool initialized, interstitial, rewarded;

    public static void SetSdkKey(string key) { sdkKey = key; initialized = interstitial = rewarded = false; }
    public static void InitializeSdk() { initialized = !string.IsNullOrEmpty(sdkKey); }
    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    static void Send(string marker)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target) target.SendMessage("onAppLovinEventReceived", marker);
    }

    public static bool HasPreloadedInterstitial() { return interstitial; }
    public static void PreloadInterstitial()
    {
        interstitial = initialized;
        Send(initialized ? "LOADEDINTER" : "LOADINTERFAILED");
    }
    public static void ShowInterstitial()
    {
        if (!interstitial) return;
        interstitial = false;
        Send("HIDDENINTER");
    }

    public static bool IsIncentInterstitialReady() { return rewarded; }
    public static void LoadRewardedInterstitial()
    {
        rewarded = initialized;
        Send(initialized ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
    }
    public static void ShowRewardedInterstitial()
    {
        if (!rewarded) return;
        rewarded = false;
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }
}
