/*
 * Unity Ads video plugged into AdvertBase, with readiness found by polling. While not loaded, the
 * component stays enabled and LateUpdate checks Advertisement.IsReady every frame. Once loaded,
 * SetLoaded disables the component. When any instance becomes unloaded, a static event unloads
 * every registered instance, so they all resume polling.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace xLib.Advert.Unity
{
	public class UnityAdsVideo : AdvertBase
	{
		private ShowOptions showOptions;
		private Action unloadHandler;
		/// <summary>
		/// This event is static and shared by all instances. Each instance keeps its own
		/// unloadHandler so it can remove exactly that handler later.
		/// </summary>
		private static Action onUnloadAll = () => {};

		protected override void Register(bool value)
		{
			if (value)
			{
				showOptions = new ShowOptions {resultCallback = HandleShowResult};
				
				unloadHandler = () => { SetLoadedBase(false); };
				onUnloadAll += unloadHandler;
			}
			else
			{
				showOptions = new ShowOptions();
				
				onUnloadAll -= unloadHandler;
			}
		}

		private void HandleShowResult(ShowResult result)
		{
			OnCloseBase();

			// The reward is given only for a Finished result; a skipped or failed result closes
			// without one.
			if (result == ShowResult.Finished)
			{
				OnRewardBase();
			}
		}

		private void LateUpdate()
		{
			if (Advertisement.IsReady(idPlatform))
				SetLoadedBase(true);
		}

		protected override void SetLoaded(bool value)
		{
			// isLoaded already equals value at this point. A loaded instance stops polling in
			// LateUpdate, and an unloaded one resumes.
			enabled = !isLoaded;
			
			// UnloadAll calls back into SetLoadedBase(false) on every instance. The chain ends
			// because instances that are already unloaded, including this one, return early.
			if (!value)
				UnloadAll();
		}

		private static void UnloadAll()
		{
			onUnloadAll();
		}
		
		#region Controls Handlers
		protected override void Load()
		{
			SetLoadedBase(Advertisement.IsReady(idPlatform));
		}

		protected override void Show()
		{
			Advertisement.Show(idPlatform, showOptions);
		}
		#endregion
	}
}
