/*
 * Google Mobile Ads interstitial plugged into AdvertBase. Register creates an InterstitialAd for
 * idPlatform and subscribes to load, fail and close. Unregistering removes those handlers and
 * destroys the ad. On close the ad object is replaced before OnCloseBase asks for the next load,
 * so that load goes to the new object. Load builds a fresh request with the test devices each
 * time.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace xLib.Advert.Google
{
	public class GoogleAdsInterstitial : AdvertBase
	{
		private InterstitialAd advert;
		private AdRequest request;

		protected override void Register(bool value)
		{
			if (value)
			{
				advert = new InterstitialAd(idPlatform);
				
				advert.OnAdLoaded += OnLoad;
				advert.OnAdFailedToLoad += OnLoadFail;
				advert.OnAdClosed += OnClose;
			}
			else
			{
				advert.OnAdLoaded -= OnLoad;
				advert.OnAdFailedToLoad -= OnLoadFail;
				advert.OnAdClosed -= OnClose;
				
				advert.Destroy();
			}
		}

		private void OnLoad(object sender, System.EventArgs args)
		{
			SetLoadedBase(true);
		}

		private void OnLoadFail(object sender, AdFailedToLoadEventArgs args)
		{
			OnLoadFailBase();
		}

		private void OnClose(object sender, System.EventArgs args)
		{
			// An interstitial ad is shown once: a fresh one takes the next load.
			Register(false);
			// Register is called directly rather than through RegisterBase. isRegistered stays
			// true, so OnDestroy still unregisters and destroys the new object.
			Register(true);
			OnCloseBase();
		}
		
		#region Controls Handlers
		protected override void Load()
		{
			request = new AdRequest.Builder().Build();
			request.TestDevices.Add("SIMULATOR");
			if (MnSystemInfo.ins.isTestDevice)
				request.TestDevices.Add(MnSystemInfo.ins.idDevice.ToUpper());
			
			advert.LoadAd(request);
		}

		protected override void Show()
		{
			advert.Show();
		}
		#endregion
	}
}
