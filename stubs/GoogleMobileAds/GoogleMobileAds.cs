// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), written from its callers in src/
// (GoogleAdsBanner, GoogleAdsHelper, GoogleAdsInterstitial, GoogleAdsRewarded). A request for a
// non-empty ad unit id loads, an empty one fails; a show closes the ad, a rewarded one rewards first;
// an interstitial is used once.
// A request that lists this device (SystemInfo.deviceUniqueIdentifier, upper-cased) gets a test ad,
// whose reward type is "test". Banner taps (opening, closing, leaving) need a user.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }

    public class AdSize
    {
        internal readonly int Width, Height;
        AdSize(int width, int height) { Width = width; Height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50), MediumRectangle = new AdSize(300, 250),
            IABBanner = new AdSize(468, 60), Leaderboard = new AdSize(728, 90), SmartBanner = new AdSize(0, 0);
    }

    public class AdRequest
    {
        public List<string> TestDevices { get; } = new List<string>();
        internal bool IsTest { get { return TestDevices.Contains(SystemInfo.deviceUniqueIdentifier.ToUpper()); } }
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }
    public class Reward : EventArgs { public string Type { get; set; } }

    /// <summary>One loaded ad of a unit id; what the three ad kinds share.</summary>
    public abstract class AdBase
    {
        protected bool loaded, destroyed, test;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected void Load(AdRequest request, string adUnitId)
        {
            if (destroyed) return;
            loaded = !string.IsNullOrEmpty(adUnitId);
            test = request.IsTest;
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid ad unit id" });
        }
        protected void Close(Action beforeClose)
        {
            if (!loaded || destroyed) return;
            loaded = false;
            beforeClose?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        public void Destroy() { destroyed = true; loaded = false; }
    }

    /// <summary>Used once: after its show it loads no more.</summary>
    public class InterstitialAd : AdBase
    {
        readonly string adUnitId;
        bool shown;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Load(request, shown ? null : adUnitId); }
        public void Show() { shown |= loaded; Close(null); }
    }

    public class RewardBasedVideoAd : AdBase
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        RewardBasedVideoAd() { }
        public event EventHandler<Reward> OnAdRewarded;
        public void LoadAd(AdRequest request, string adUnitId) { Load(request, adUnitId); }
        public void Show() { Close(() => OnAdRewarded?.Invoke(this, new Reward { Type = test ? "test" : "reward" })); }
    }

    public class BannerView : AdBase
    {
        readonly string adUnitId;
        readonly AdSize size;
        public event EventHandler<EventArgs> OnAdOpening, OnAdLeavingApplication;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; this.size = size; }
        public void LoadAd(AdRequest request) { Load(request, adUnitId); }
        public void Show() { if (loaded) Debug.Log("Banner shown: " + adUnitId + " " + size.Width + "x" + size.Height); }
        public void Hide() { Debug.Log("Banner hidden: " + adUnitId); }
    }
}
