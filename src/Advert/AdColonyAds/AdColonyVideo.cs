/*
 * Follows the same pattern as the V4VC wrapper, but for a plain video zone. Availability events
 * for other zones are filtered out. Show marks this zone as current in MnAdColony so that
 * OnVideoFinished closes only the ad that was actually shown.
 */
using UnityEngine;

namespace xLib.Advert.AdColonyAds
{
    public class AdColonyVideo : AdvertBase
    {
        protected override void Register(bool value)
        {
            if (value)
            {
                AdColony.OnAdAvailabilityChange += OnAdAvailabilityChange;
                SetLoadedBase(AdColony.IsVideoAvailable(idPlatform));
                AdColony.OnVideoFinished += OnVideoFinished;
            }
            else
            {
                AdColony.OnAdAvailabilityChange -= OnAdAvailabilityChange;
                AdColony.OnVideoFinished -= OnVideoFinished;
            }
        }

        private void OnAdAvailabilityChange(bool value, string changedZone)
        {
            if (changedZone != idPlatform) return;
            SetLoadedBase(value);
        }
        private void OnVideoFinished(bool success)
        {
            // The success flag is not checked, so a finished or an aborted video both end in
            // OnCloseBase, and no reward is given.
            if (MnAdColony.ins.currentZone != idPlatform) return; OnCloseBase();
        }
        protected override void Load()
        {
            Debug.Log(key + ": " + AdColony.StatusForZone(idPlatform));
            SetLoadedBase(AdColony.IsVideoAvailable(idPlatform));
        }
        protected override void Show()
        {
            MnAdColony.ins.currentZone = idPlatform;
            AdColony.ShowVideoAd(idPlatform);
        }
    }
}
