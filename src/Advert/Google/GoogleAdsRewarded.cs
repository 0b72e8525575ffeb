/*
 * Google Mobile Ads rewarded video plugged into AdvertBase. The ad object is the SDK's shared
 * RewardBasedVideoAd instance. This component therefore only adds and removes handlers and drops
 * its reference instead of destroying the ad. Each load passes idPlatform with its request. A
 * rewarded event grants the reward, and closing starts the next load.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace xLib.Advert.Google
{
	public class GoogleAdsRewarded : AdvertBase
	{
		private RewardBasedVideoAd advert;
		private AdRequest request;

		protected override void Register(bool value)
		{
			if (value)
			{
				// Every GoogleAdsRewarded component attaches to this one instance, so each
				// receives every event the instance raises.
				advert = RewardBasedVideoAd.Instance;
				
				advert.OnAdLoaded += OnLoad;
				advert.OnAdFailedToLoad += OnLoadFail;
				advert.OnAdClosed += OnClose;
				advert.OnAdRewarded += OnReward;
			}
			else
			{
				advert.OnAdLoaded -= OnLoad;
				advert.OnAdFailedToLoad -= OnLoadFail;
				advert.OnAdClosed -= OnClose;
				advert.OnAdRewarded -= OnReward;
				// After unregistering, advert is null, so Load or Show called after OnDestroy
				// would find no ad.
				advert = null;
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
			OnCloseBase();
		}
		
		private void OnReward(object sender, Reward args)
		{
			OnRewardBase();
		}
		
		#region Controls Handlers
		protected override void Load()
		{
			request = new AdRequest.Builder().Build();
			request.TestDevices.Add("SIMULATOR");
			if (MnSystemInfo.ins.isTestDevice)
				request.TestDevices.Add(MnSystemInfo.ins.idDevice.ToUpper());
			
			advert.LoadAd(request, idPlatform);
		}

		protected override void Show()
		{
			advert.Show();
		}
		#endregion
	}
}
