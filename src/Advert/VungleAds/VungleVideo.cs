/*
 * Vungle video plugged into AdvertBase. The SDK's playable event sets the loaded state directly.
 * The finished handler is attached only for the length of one show and removed when it fires. That
 * handler closes the ad and, for a completed view, grants the reward. incentivized is passed to
 * the SDK as a play option.
 */
using System.Collections.Generic;
using UnityEngine;

namespace xLib.Advert.VungleAds
{
	public class VungleVideo : AdvertBase
	{
		public bool incentivized;

		protected override void Register(bool value)
		{
			if (value)
			{
				Vungle.adPlayableEvent += AdPlayableEvent;
				
				// Availability is checked at registration, so an ad that is already playable
				// counts as loaded without waiting for the event.
				if (Vungle.isAdvertAvailable())
					AdPlayableEvent(true);
			}
			else
			{
				Vungle.adPlayableEvent -= AdPlayableEvent;
			}
		}

		private void RegisterSpecific(bool value)
		{
			if (value)
			{
				Vungle.onAdFinishedEvent += OnAdFinishedEvent;
			}
			else
			{
				Vungle.onAdFinishedEvent -= OnAdFinishedEvent;
			}
		}

		private void AdPlayableEvent(bool value)
		{
			SetLoadedBase(value);
		}

		private void OnAdFinishedEvent(AdFinishedEventArgs args)
		{
			// Removing the handler first means each later Show attaches it exactly once.
			RegisterSpecific(false);
			
			OnCloseBase();
			
			if (args.IsCompletedView)
				OnRewardBase();
		}
		
		#region Controls Handlers
		protected override void Load()
		{
			SetLoadedBase(Vungle.isAdvertAvailable());
		}

		protected override void Show()
		{
			RegisterSpecific(true);
			
			Dictionary<string,object> options = new Dictionary<string, object>();
			options.Add("incentivized", incentivized);
			Vungle.playAdWithOptions(options);
		}
		#endregion
	}
}
