/*
 * Wraps an Audience Network interstitial whose lifetime follows registration. Register(true)
 * creates the ad for placement idPlatform and attaches its callbacks, and Register(false) detaches
 * them and disposes it, so Load and Show must only be called in between.
 */
using UnityEngine;
using AudienceNetwork;

namespace xLib.Advert.FacebookAds
{
    public class FacebookAdsInterstitial : AdvertBase
    {        
        /// <summary>
        /// Replaced on each Register(true) and null until the first one.
        /// </summary>
        InterstitialAd advert;
        protected override void Register(bool value)
        {
            if (value)
            {
                advert = new InterstitialAd(idPlatform);
                advert.Register(this.gameObject);
                advert.InterstitialAdDidLoad += InterstitialAdDidLoad;
                advert.InterstitialAdDidFailWithError += InterstitialAdDidFailWithError;
                advert.InterstitialAdDidClose += OnCloseBase;
            }
            else
            {
                advert.InterstitialAdDidLoad -= InterstitialAdDidLoad;
                advert.InterstitialAdDidFailWithError -= InterstitialAdDidFailWithError;
                advert.InterstitialAdDidClose -= OnCloseBase;
                advert.Dispose();
            }
        }

        private void InterstitialAdDidLoad()
        {
            SetLoadedBase(true);
        }
        /// <summary>
        /// The error text is not kept; every failure is reported to the base the same way.
        /// </summary>
        private void InterstitialAdDidFailWithError(string error)
        {
            OnLoadFailBase();
        }
        protected override void Load()
        {
            advert.LoadAd();
        }
        protected override void Show()
        {
            advert.Show();
        }
    }
}
