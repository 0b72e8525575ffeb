// Stand-in for the Audience Network SDK, written from its callers in src/ (FacebookAdsInterstitial,
// FacebookAdsRewarded, FacebookAdsNative). A non-empty placement id loads, an empty one fails;
// callbacks reach only an ad registered with a live GameObject and not disposed. A show closes
// the ad (a rewarded one completes first). A native ad logs its impression once a Text under its
// registered object is active, and its registered buttons report clicks.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork
{
    public abstract class AdBase
    {
        protected readonly string placementId;
        protected GameObject handler;
        protected bool loaded;
        protected AdBase(string placementId) { this.placementId = placementId; }

        protected void Raise(Action callback) { if (handler) callback?.Invoke(); }
        public void LoadAd()
        {
            loaded = !string.IsNullOrEmpty(placementId);
            if (loaded) Loaded(); else Failed("No fill: empty placement id");
        }
        protected virtual void Loaded() { }
        protected abstract void Failed(string error);
        public void Dispose() { handler = null; loaded = false; }
    }

    public class InterstitialAd : AdBase
    {
        public event Action InterstitialAdDidLoad, InterstitialAdDidClose;
        public event Action<string> InterstitialAdDidFailWithError;
        public InterstitialAd(string placementId) : base(placementId) { }
        public void Register(GameObject gameObject) { handler = gameObject; }
        protected override void Loaded() { Raise(InterstitialAdDidLoad); }
        protected override void Failed(string error) { Raise(() => InterstitialAdDidFailWithError?.Invoke(error)); }
        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Raise(InterstitialAdDidClose);
            return true;
        }
    }

    public class RewardedVideoAd : AdBase
    {
        public event Action RewardedVideoAdDidLoad, RewardedVideoAdDidClose, RewardedVideoAdComplete;
        public event Action<string> RewardedVideoAdDidFailWithError;
        public RewardedVideoAd(string placementId) : base(placementId) { }
        public void Register(GameObject gameObject) { handler = gameObject; }
        protected override void Loaded() { Raise(RewardedVideoAdDidLoad); }
        protected override void Failed(string error) { Raise(() => RewardedVideoAdDidFailWithError?.Invoke(error)); }
        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Raise(RewardedVideoAdComplete);
            Raise(RewardedVideoAdDidClose);
            return true;
        }
    }

    public class NativeAd : AdBase
    {
        public event Action NativeAdDidLoad, NativeAdWillLogImpression, NativeAdDidClick, NativeAdDidFinishHandlingClick;
        public event Action<string> NativeAdDidFailWithError;
        public string Title, SocialContext, CallToAction, IconImageURL, CoverImageURL;
        public NativeAd(string placementId) : base(placementId) { }

        public void RegisterGameObjectForImpression(GameObject gameObject, Button[] clickableButtons)
        {
            handler = gameObject;
            gameObject.AddComponent<NativeAdHandler>().ad = this;
            foreach (Button button in clickableButtons)
                button.onClick.AddListener(() => { if (impressed) { Raise(NativeAdDidClick); Raise(NativeAdDidFinishHandlingClick); } });
        }
        protected override void Loaded()
        {
            impressed = false;
            Title = "Ad " + placementId;
            SocialContext = "Sponsored";
            CallToAction = "Learn More";
            Raise(NativeAdDidLoad);
        }
        protected override void Failed(string error) { Raise(() => NativeAdDidFailWithError?.Invoke(error)); }

        /// <summary>The stand-in's ads carry no image urls, so there is nothing to fetch.</summary>
        public IEnumerator LoadIconImage(string url) { yield break; }
        public IEnumerator LoadCoverImage(string url) { yield break; }

        bool impressed;
        internal void CheckImpression(GameObject gameObject)
        {
            if (!loaded || impressed || gameObject.GetComponentsInChildren<Text>(false).Length == 0) return;
            impressed = true;
            Raise(NativeAdWillLogImpression);
        }
    }

    /// <summary>Watches the registered object, as the SDK's own component does, to log the impression.</summary>
    public class NativeAdHandler : MonoBehaviour
    {
        internal NativeAd ad;
        void Update() { ad?.CheckImpression(gameObject); }
    }
}
