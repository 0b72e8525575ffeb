/*
 * Scene-wide ad manager. It holds an interstitial and a rewarded xAdvert and forwards their show,
 * close and reward notifications to its own Action fields. Start subscribes to the two xAdverts
 * and OnDestroy unsubscribes. The TryShow methods go through xAdvert, while ShowInterstitial and
 * ShowRewarded reach one ad in its advert collection by index.
 */
using System;
using UnityEngine;
using xLib;
using xLib.Advert;

namespace xLib.Advert
{
	public class MnAdvert : Singleton<MnAdvert>
	{
		public xAdvert		interstitial, rewarded;
			
		/// <summary>
		/// Each Action starts as an empty lambda, so it can be invoked without a null check.
		/// Listeners add handlers with +=.
		/// </summary>
		public Action		
			onShow = () => {},
			onClose = () => {},
			onReward = () => {};

		private void Start()
		{
			Register(true);
		}

		private void OnDestroy()
		{
			Register(false);
		}

		public void TryShowInterstitial()
		{
			interstitial.TryShow();
		}
	 
		public void TryShowRewarded()
		{
			rewarded.TryShow();
		}
		
		public void ShowInterstitial(int id)
		{
			// If the ad was not loaded yet, ShowBase shows it only when LoadBase completed
			// synchronously, as with AdvertEmpty or a ready Unity or Vungle ad. Otherwise ShowBase
			// returns without showing.
			interstitial.advert[id].LoadBase();
			interstitial.advert[id].ShowBase();
		}
		
		public void ShowRewarded(int id)
		{
			rewarded.advert[id].LoadBase();
			rewarded.advert[id].ShowBase();
		}

		private void Register(bool value)
		{
			if (value)
			{
				interstitial.onShow += OnShow;
				interstitial.onClose += OnClose;

				rewarded.onShow += OnShow;
				rewarded.onClose += OnClose;
				rewarded.onReward += OnReward;
			}
			else
			{
				interstitial.onShow -= OnShow;
				interstitial.onClose -= OnClose;
				
				rewarded.onShow -= OnShow;
				rewarded.onClose -= OnClose;
				rewarded.onReward -= OnReward;
			}
		}

		public void OnShow()
		{
			onShow();
		}

		public void OnClose()
		{
			onClose();
		}

		public void OnReward()
		{
			onReward();
		}
	}
}
