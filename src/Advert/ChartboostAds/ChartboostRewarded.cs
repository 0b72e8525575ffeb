/*
 * Adapts a Chartboost rewarded video to AdvertBase. Cache, failure, close and completion events
 * from the SDK are filtered by the CBLocation built from key and mapped to the base handlers. A
 * video that is already cached is reported at registration.
 */
using UnityEngine;
using UnityEngine.Events;
using ChartboostSDK;

namespace xLib.Advert.ChartboostAds
{
    public class ChartboostRewarded : AdvertBase
    {
        protected override void Register(bool value)
        {
            if (value)
            {
                Chartboost.didCacheRewardedVideo += OnLoad;
                Chartboost.didFailToLoadRewardedVideo += OnLoadFail;
                Chartboost.didCloseRewardedVideo += OnClose;
                Chartboost.didCompleteRewardedVideo += OnReward;

                // Checked after subscribing, so a video cached before Register is not missed,
                // while later ones arrive via didCacheRewardedVideo.
                if (Chartboost.hasRewardedVideo(CBLocation.locationFromName(key)))
                    OnLoad(CBLocation.locationFromName(key));
            }
            else
            {
                Chartboost.didCacheRewardedVideo -= OnLoad;
                Chartboost.didFailToLoadRewardedVideo -= OnLoadFail;
                Chartboost.didCloseRewardedVideo -= OnClose;
                Chartboost.didCompleteRewardedVideo -= OnReward;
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
        /// <summary>
        /// The reward amount from the SDK is dropped; the base is told only that the video
        /// completed for this location.
        /// </summary>
        void OnReward(CBLocation location, int reward)
        {
            if (location != CBLocation.locationFromName(key)) return;
            OnRewardBase();
        }
        protected override void Load()
        {
            Chartboost.cacheRewardedVideo(CBLocation.locationFromName(key));
        }
        protected override void Show()
        {
            // Shows at the same location the video was cached under. No cache check is made here.
            Chartboost.showRewardedVideo(CBLocation.locationFromName(key));
        }
    }
}
