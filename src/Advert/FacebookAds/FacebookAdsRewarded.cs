using UnityEngine;
using AudienceNetwork;

namespace xLib.Advert.FacebookAds
{
	/// <summary>
	/// Each handler forwards to AdvertBase, so loaded state and events follow the shared rules.
	/// </summary>
	public class FacebookAdsRewarded : AdvertBase
	{
		protected override void Register(bool value)
		{
			if (value)
			{
				
			}
			else
			{
				
			}
		}

		private void OnLoad()
		{
			SetLoadedBase(true);
		}

		private void OnLoadFail()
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
			
		}

		protected override void Show()
		{
			
		}
		#endregion
	}
}
