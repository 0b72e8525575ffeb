/*
 * Shows an Audience Network native ad by filling UI texts from the loaded ad and activating refAd.
 * Awake creates the NativeAd, ties impressions to this GameObject and its buttons, and subscribes
 * to its events. OnDestroy unsubscribes and disposes the NativeAd. A successful load sets
 * isLoaded, fills the texts and starts the icon and cover downloads. The impression event clears
 * isLoaded, so Load has to run again before the next Show. The class keeps its own handlers and
 * does not derive from AdvertBase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using AudienceNetwork;

namespace xLib.Advert.FacebookAds
{
	public class FacebookAdsNative : MonoBehaviour
	{
		[HideInInspector] public bool isLoaded;
		
		public string key = "FB-Native";
		private string id;
		public GameObject refAd;
		
		public Text textTitle, textContext, textAction;
		public Image imageIcon, imageCover;
		public Button[] button;
		
		private NativeAd advert;
		private bool isRegistered;
		public UnityEvent onLoad, onLoadFail, onUnload, onShow, onClose, onReward, onClick;

		private void Awake()
		{
			id = MnIdPlatform.GetIdPlatform(key);
			RegisterEvents(true);
		}

		private void OnDestroy()
		{
			RegisterEvents(false);
		}

		private void RegisterEvents(bool value)
		{
			if (isRegistered == value)
				return;
			
			isRegistered = value;
			
			Debug.Log("RegisterEvents: " + key + " " + value);
			
			if (value)
			{
				// The NativeAd is created here in Awake, so Load or Hide called before Awake would
				// find advert still null.
				advert = new NativeAd(id);
				advert.RegisterGameObjectForImpression(gameObject, button);
				
				advert.NativeAdDidLoad += NativeAdDidLoad;
				advert.NativeAdDidFailWithError += NativeAdDidFailWithError;
				advert.NativeAdWillLogImpression += OnShow;
				advert.NativeAdDidClick += OnClick;
				// The end of click handling is routed to OnReward, so onReward fires after a click
				// rather than after a view.
				advert.NativeAdDidFinishHandlingClick += OnReward;
			}
			else
			{
				advert.NativeAdDidLoad -= NativeAdDidLoad;
				advert.NativeAdDidFailWithError -= NativeAdDidFailWithError;
				advert.NativeAdWillLogImpression -= OnShow;
				advert.NativeAdDidClick -= OnClick;
				advert.NativeAdDidFinishHandlingClick -= OnReward;
				advert.Dispose();
			}
		}

		private void NativeAdDidLoad()
		{
			// The image downloads run as coroutines on this component and stop if it is destroyed
			// or its GameObject is deactivated.
			StartCoroutine(advert.LoadIconImage(advert.IconImageURL));
			StartCoroutine(advert.LoadCoverImage(advert.CoverImageURL));
			OnLoad();
			FillAd();
		}
		
		void NativeAdDidFailWithError(string error)
		{
			Debug.Log(error);
			OnLoadFail();
		}

		void FillAd()
		{
			textTitle.text = advert.Title;
			textContext.text = advert.SocialContext;
			textAction.text = advert.CallToAction;
		}

		#region Common Handlers
		private void OnLoad()
		{
			Debug.Log("onLoad: " + key);
			
			isLoaded = true;
			onLoad.Invoke();
		}

		private void OnLoadFail()
		{
			Debug.Log("onLoadFail: " + key);
			
			isLoaded = false;
			onLoadFail.Invoke();
		}

		private void OnUnload()
		{
			Debug.Log("onUnload: " + key);
			
			isLoaded = false;
			onUnload.Invoke();
		}

		private void OnShow()
		{
			Debug.Log("onShow: " + key);
			
			isLoaded = false;
			onShow.Invoke();
		}

		private void OnClose()
		{
			Debug.Log("onClose: " + key);
			
			onClose.Invoke();
		}
		
		private void OnReward()
		{
			Debug.Log("onReward: " + key);
			
			onReward.Invoke();
		}
		
		private void OnClick()
		{
			Debug.Log("onClick: " + key);
			
			onClick.Invoke();
		}
		#endregion
		
		#region Controls Handlers
		public void Load()
		{
			if (isLoaded)
				return;

			Debug.Log("Load: " + key);
			
			advert.LoadAd();
		}

		public void Show()
		{
			if (!isLoaded)
				return;

			Debug.Log("Show: " + key);
			
			// Show only activates refAd. isLoaded is cleared later, when the impression event
			// reaches OnShow.
			refAd.SetActive(true);
		}

		public void Hide()
		{
			Debug.Log("Hide: " + key);
			
			// Hide ignores isLoaded and leaves the loaded state unchanged.
			refAd.SetActive(false);
		}
		#endregion
	}
}
