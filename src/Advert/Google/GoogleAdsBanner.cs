/*
 * Google Mobile Ads banner that works outside the AdvertBase flow. Awake resolves the platform id
 * and, if there is one, builds a BannerView with the chosen size and position and subscribes to
 * its events. OnDestroy unsubscribes and destroys the BannerView. Load, Show and Hide are called
 * from outside and return early when that setup did not happen. The handlers only log and raise
 * the matching UnityEvents; the banner keeps no loaded state.
 */
using UnityEngine;
using UnityEngine.Events;
using GoogleMobileAds.Api;

namespace xLib.Advert.Google
{
	public class GoogleAdsBanner : MonoBehaviour
	{
		public string key;
		private string idPlatform;
		private BannerView advertisement;
		private AdRequest request;
		public AdPosition adPosition;
		public BannerSize bannerSize = BannerSize.SmartBanner;
		
		private bool isRegistered;
		public UnityEvent onLoad, onLoadFail, onShow, onClose, onClick;

		private void Awake()
		{
			idPlatform = MnIdPlatform.GetIdPlatform(key);
			Debug.Log(key + ": " + idPlatform);
			
			// With no id, advertisement stays null and no events are registered.
			if (idPlatform == null)
				return;
			
			advertisement = new BannerView(idPlatform, GoogleAdsHelper.GetSize(bannerSize), adPosition);
			
			RegisterEvents(true);
		}

		private void OnDestroy()
		{
			// If Awake returned early, isRegistered is still false, so this call returns without
			// touching the null advertisement.
			RegisterEvents(false);
			if (advertisement != null)
				advertisement.Destroy();
		}

		private void RegisterEvents(bool value)
		{
			if (isRegistered == value)
				return;
			
			isRegistered = value;
			
			Debug.Log("RegisterEvents: " + key + " " + value);
			
			if (value)
			{
				advertisement.OnAdLoaded += OnLoad;
				advertisement.OnAdOpening += OnShow;
				advertisement.OnAdFailedToLoad += OnLoadFail;
				advertisement.OnAdClosed += OnClose;
				// Leaving the application is reported as a click.
				advertisement.OnAdLeavingApplication += OnClick;
			}
			else
			{
				advertisement.OnAdLoaded -= OnLoad;
				advertisement.OnAdOpening -= OnShow;
				advertisement.OnAdFailedToLoad -= OnLoadFail;
				advertisement.OnAdClosed -= OnClose;
				advertisement.OnAdLeavingApplication -= OnClick;
			}
		}
		
		#region Common Handlers
		private void OnLoad(object sender, System.EventArgs args)
		{
			Debug.Log("onLoad: " + key);
			
			onLoad.Invoke();
		}

		private void OnLoadFail(object sender, AdFailedToLoadEventArgs args)
		{
			Debug.Log("onLoadFail: " + key);
			Debug.Log(args.Message);
			
			onLoadFail.Invoke();
		}

		private void OnShow(object sender, System.EventArgs args)
		{
			Debug.Log("onShow: " + key);
			
			onShow.Invoke();
		}

		private void OnClose(object sender, System.EventArgs args)
		{
			Debug.Log("onClose: " + key);
			
			onClose.Invoke();
		}
		
		private void OnClick(object sender, System.EventArgs args)
		{
			Debug.Log("onClick: " + key);
			
			onClick.Invoke();
		}
		#endregion
		
		#region Controls Handlers
		public void Load()
		{
			Debug.Log("Load: " + key);

			if (idPlatform == null)
				return;
			
			request = new AdRequest.Builder().Build();
			// The request lists the simulator as a test device and, when MnSystemInfo flags a test
			// device, also this device's upper-cased id.
			request.TestDevices.Add("SIMULATOR");
			if (MnSystemInfo.ins.isTestDevice)
				request.TestDevices.Add(MnSystemInfo.ins.idDevice.ToUpper());
			
			advertisement.LoadAd(request);
		}

		public void Show()
		{
			// Show does not wait for a load; it only needs the BannerView to exist.
			Debug.Log("Show: " + key);
			
			if (advertisement == null)
				return;

			advertisement.Show();
		}

		public void Hide()
		{
			Debug.Log("Hide: " + key);
			
			if (advertisement == null)
				return;
			
			advertisement.Hide();
		}
		#endregion
	}
}
