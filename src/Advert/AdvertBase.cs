/*
 * Runs the lifecycle of one ad unit. Start resolves the platform id for key, registers the
 * subclass callbacks and asks for a load, and OnDestroy unregisters them. Subclasses override
 * Register, Load, Show and SetLoaded. They report results back through SetLoadedBase,
 * OnLoadFailBase, OnCloseBase and OnRewardBase, which update isLoaded and raise the UnityEvents.
 * Each ad cycles through load, show, close and reload.
 */
using UnityEngine;
using UnityEngine.Events;

namespace xLib.Advert
{
	public class AdvertBase : MonoBehaviour
	{
		public string key;
		protected string idPlatform;
		
		private bool isRegistered;
		[System.NonSerialized] public bool isLoaded;
		public UnityEvent onLoad, onUnload, onLoadFail, onShow, onClose, onReward;

		private void Start()
		{
			StartBase();
			LoadBase();
		}

		private void OnDestroy()
		{
			DestroyBase();
		}

		private void StartBase()
		{
			idPlatform = MnIdPlatform.GetIdPlatform(key);
			RegisterBase(true);
		}

		private void DestroyBase()
		{
			RegisterBase(false);
		}

		private void RegisterBase(bool value)
		{
			// Repeated calls with the same value do nothing, so the subclass never sees two
			// Register(true) or two Register(false) calls in a row.
			if (isRegistered == value)
				return;
			
			isRegistered = value;
			
			Register(value);
		}
		
		#region Controls Handlers
		protected virtual void Register(bool value) {  }

		public void LoadBase()
		{
			if (isLoaded)
				return;

			Debug.Log("LoadBase: " + key);
			
			Load();
		}

		protected virtual void Load() { }

		public void ShowBase()
		{
			// OnShowBase runs before Show, so isLoaded is already false when the subclass starts
			// showing.
			if (!isLoaded)
				return;

			Debug.Log("ShowBase: " + key);
			
			OnShowBase();
			
			Show();
		}

		protected virtual void Show() { }
		#endregion
		
		protected void SetLoadedBase(bool value)
		{
			// A repeated value returns early, so onLoad and onUnload fire only when the state
			// changes. This guard also ends the UnityAdsVideo unload chain.
			if (isLoaded == value)
				return;
			
			isLoaded = value;

			Debug.Log("SetLoadedBase: " + key + ": " + value);
			
			SetLoaded(value);
			
			if (value)
			{
				onLoad.Invoke();
			}
			else
			{
				onUnload.Invoke();
			}
		}
		
		protected virtual void SetLoaded(bool value) { }
		
		protected void OnLoadFailBase()
		{
			Debug.Log("onLoadFail: " + key);
			
			SetLoadedBase(false);
			onLoadFail.Invoke();
		}

		protected void OnShowBase()
		{
			Debug.Log("onShow: " + key);
			
			SetLoadedBase(false);
			onShow.Invoke();
		}

		protected void OnCloseBase()
		{
			Debug.Log("onClose: " + key);
			
			onClose.Invoke();
			
			// Closing starts the next load. An ad whose Load completes synchronously is therefore
			// loaded again right after it closes.
			LoadBase();
		}
		
		protected void OnRewardBase()
		{
			Debug.Log("onReward: " + key);
			
			onReward.Invoke();
		}
	}
}
