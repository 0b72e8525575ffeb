/*
 * Bridges the AppLovin interstitial to AdvertBase through static Actions raised by MnAppLovin.
 * These carry no ad id, so every subscribed instance receives every interstitial event.
 */
using UnityEngine;

namespace xLib.Advert.ApplovinAds
{
    public class AppLovinInterstitial : AdvertBase
    {
        protected override void Register(bool value)
        {
            if (value)
            {
                MnAppLovin.onLoadInterstitial += OnLoad;
                // Subscribing before this check means an ad preloaded before registration is still
                // reported as loaded, and one finishing later is caught by the event.
                if (HasAd())
                    OnLoad();
                MnAppLovin.onLoadFailInterstitial += OnLoadFailBase;
                MnAppLovin.onCloseInterstitial += OnCloseBase;
            }
            else
            {
                MnAppLovin.onLoadInterstitial -= OnLoad;
                MnAppLovin.onLoadFailInterstitial -= OnLoadFailBase;
                MnAppLovin.onCloseInterstitial -= OnCloseBase;
            }
        }
        private void OnLoad()
        {
            SetLoadedBase(true);
        }
        private bool HasAd()
        {
            return AppLovin.HasPreloadedInterstitial();
        }
        protected override void Load()
        {
            AppLovin.PreloadInterstitial();
        }
        protected override void Show()
        {
            AppLovin.ShowInterstitial();
        }
    }    
}
