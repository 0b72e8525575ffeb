/*
 * Rewarded Audience Network video plugged into AdvertBase. Register creates the ad for idPlatform
 * and maps its load, fail, close and complete events onto the base callbacks. Completion grants
 * the reward, and closing starts the next load through OnCloseBase.
 */
using UnityEngine;
using AudienceNetwork;

namespace xLib.Advert.FacebookAds
{
	public class FacebookAdsRewarded : AdvertBase
	{
		RewardedVideoAd advert;

		protected override void Register(bool value)
		{
			if (value)
			{
				// Each Register(true) creates a new ad object, and Register(false) disposes it.
				advert = new RewardedVideoAd(idPlatform);
				advert.Register(gameObject);
				advert.RewardedVideoAdDidLoad += OnLoad;
				advert.RewardedVideoAdDidFailWithError += OnLoadFail;
				advert.RewardedVideoAdDidClose += OnClose;
				advert.RewardedVideoAdComplete += OnReward;
			}
			else
			{
				advert.RewardedVideoAdDidLoad -= OnLoad;
				advert.RewardedVideoAdDidFailWithError -= OnLoadFail;
				advert.RewardedVideoAdDidClose -= OnClose;
				advert.RewardedVideoAdComplete -= OnReward;
				advert.Dispose();
			}
		}

		private void OnLoad()
		{
			SetLoadedBase(true);
		}

		/// <summary>
		/// The error text is dropped; only the base failure path runs.
		/// </summary>
		private void OnLoadFail(string error)
		{
			OnLoadFailBase();
		}

		private void OnClose()
		{
			OnCloseBase();
		}

		private void OnReward()
		{
			OnRewardBase();
		}
		
		#region Controls Handlers
		protected override void Load()
		{
			advert.LoadAd();
		}

		protected override void Show()
		{
			advert.Show();
		}
		#endregion
	}
}
