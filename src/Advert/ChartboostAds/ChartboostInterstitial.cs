/*
 * Adapts a Chartboost interstitial to AdvertBase. The CBLocation built from key is used both for
 * requests and for filtering the SDK's global cache, failure and close callbacks, which fire for
 * every location.
 */
using UnityEngine;
using UnityEngine.Events;
using ChartboostSDK;

namespace xLib.Advert.ChartboostAds
{
    public class ChartboostInterstitial : AdvertBase
    {
        protected override void Register(bool value)
        {
            if (value)
            {
                Chartboost.didCacheInterstitial += OnLoad;
                Chartboost.didFailToLoadInterstitial += OnLoadFail;
                Chartboost.didCloseInterstitial += OnClose;

                // Handlers are attached first. An interstitial cached before registration is then
                // reported immediately, and a later one arrives through didCacheInterstitial.
                if (Chartboost.hasInterstitial(CBLocation.locationFromName(key)))
                    OnLoad(CBLocation.locationFromName(key));
            }
            else
            {
                Chartboost.didCacheInterstitial -= OnLoad;
                Chartboost.didFailToLoadInterstitial -= OnLoadFail;
                Chartboost.didCloseInterstitial -= OnClose;
            }
        }        
        void OnLoad(CBLocation location)
        {
            if (location != CBLocation.locationFromName(key)) return;
            SetLoadedBase(true);
        }
        void OnLoadFail(CBLocation location, CBImpressionError error)
        {
            if (location != CBLocation.locationFromName(key)) return;
            OnLoadFailBase();
        }
        void OnClose(CBLocation location)
        {
            if (location != CBLocation.locationFromName(key)) return;
            OnCloseBase();
        }
        protected override void Load()
        {
            // Caching is requested even if an ad is already cached. The outcome comes back through
            // didCacheInterstitial or didFailToLoadInterstitial.
            Chartboost.cacheInterstitial(CBLocation.locationFromName(key));
        }
        protected override void Show()
        {
            Chartboost.showInterstitial(CBLocation.locationFromName(key));
        }
    }
}
