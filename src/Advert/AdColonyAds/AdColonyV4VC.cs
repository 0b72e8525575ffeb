/*
 * Wraps an AdColony rewarded (V4VC) zone, identified by idPlatform, for AdvertBase. Register hooks
 * the SDK's static events and seeds the loaded state. Show records this zone in the shared
 * MnAdColony.currentZone before playing. The result callback compares against that field to tell
 * whether the finished ad was this one.
 */
using UnityEngine;

namespace xLib.Advert.AdColonyAds
{
    public class AdColonyV4VC : AdvertBase
    {
        protected override void Register(bool value)
        {
            if (value)
            {
                AdColony.OnAdAvailabilityChange += OnAdAvailabilityChange;
                SetLoadedBase(AdColony.IsV4VCAvailable(idPlatform));
                AdColony.OnV4VCResult += OnV4VCResult;
            }
            else
            {
                AdColony.OnAdAvailabilityChange -= OnAdAvailabilityChange;
                AdColony.OnV4VCResult -= OnV4VCResult;
            }
        }

        private void OnAdAvailabilityChange(bool value, string changedZone)
        {
            // Availability events arrive for every zone, so only changes to idPlatform update the
            // loaded state.
            if (changedZone != idPlatform) return;
            SetLoadedBase(value);
        }
        private void OnV4VCResult(bool success, string name, int amount)
        {
            // Results are ignored while another zone is current. For this zone, close is reported
            // first, then the reward, but only on success.
            if (MnAdColony.ins.currentZone != idPlatform) return; OnCloseBase();
            if (success) OnRewardBase();
        }
        protected override void Load()
        {
            Debug.Log(key+": "+AdColony.StatusForZone(idPlatform));
            SetLoadedBase(AdColony.IsV4VCAvailable(idPlatform));
        }
        protected override void Show()
        {
            MnAdColony.ins.currentZone = idPlatform;
            AdColony.ShowV4VC(false, idPlatform);
        }
    }
}
