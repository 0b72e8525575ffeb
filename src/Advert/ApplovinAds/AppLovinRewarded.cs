/*
 * Rewarded counterpart of the AppLovin interstitial wrapper. Load, failure, close and reward all
 * arrive through MnAppLovin's static Actions, which are raised from the native event string, and
 * Register wires them straight to the AdvertBase handlers.
 */
using UnityEngine;

namespace xLib.Advert.ApplovinAds
{
    public class AppLovinRewarded : AdvertBase
    {
        protected override void Register(bool value)
        {
            if (value)
            {
                MnAppLovin.onLoadRewarded += OnLoad;
                if (HasAd())
                    OnLoad();
                MnAppLovin.onLoadFailRewarded += OnLoadFailBase;
                MnAppLovin.onCloseRewarded += OnCloseBase;
                // The reward comes from the REWARDAPPROVEDINFO event, separately from the close
                // event, so their relative order is up to the SDK.
                MnAppLovin.onCompleteRewarded += OnRewardBase;
            }
            else
            {
                MnAppLovin.onLoadRewarded -= OnLoad;
                MnAppLovin.onLoadFailRewarded -= OnLoadFailBase;
                MnAppLovin.onCloseRewarded -= OnCloseBase;
                MnAppLovin.onCompleteRewarded -= OnRewardBase;
            }
        }
        private void OnLoad()
        {
            SetLoadedBase(true);
        }

        private bool HasAd()
        {
            return AppLovin.IsIncentInterstitialReady();
        }

        protected override void Load()
        {
            AppLovin.LoadRewardedInterstitial();
        }
        protected override void Show()
        {
            AppLovin.ShowRewardedInterstitial();
        }
    }    
}
