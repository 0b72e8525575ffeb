/*
 * Standalone Chartboost More Apps component that forwards SDK callbacks to inspector UnityEvents
 * instead of AdvertBase. Between Awake and OnDestroy it listens to the global cache, failure,
 * click and close events and filters them by the location built from key; the location field plays
 * no part in that lookup. Load asks the SDK to cache only when nothing is cached. Show does
 * nothing until a page is cached, then raises onShow itself and opens the page.
 */
using UnityEngine;
using UnityEngine.Events;
using ChartboostSDK;

namespace xLib.Advert.ChartboostAds
{
    public class ChartboostMoreApps : MonoBehaviour
    {
        public string key = "CB_MoreAps";
        public string location = "Default";
        bool isRegistered;
        public UnityEvent onLoad;
        public UnityEvent onLoadFail;
        public UnityEvent onShow;
        public UnityEvent onClose;
        public UnityEvent onClick;

        private void Awake()
        {
            RegisterEvents(true);
        }
        private void OnDestroy()
        {
            RegisterEvents(false);
        }
        private void RegisterEvents(bool value)
        {
            // Guards against double registration: Awake and OnDestroy each toggle once, and a call
            // with the current state returns before touching the SDK events.
            if (isRegistered == value) return;
            isRegistered = value;

            Debug.Log("RegisterEvents: " + key + " " + value);

            if (value)
            {
                Chartboost.didCacheMoreApps += OnLoad;
                Chartboost.didFailToLoadMoreApps += OnLoadFail;
                Chartboost.didClickMoreApps += OnClick;
                Chartboost.didCloseMoreApps += OnClose;

                // Reports a page cached before these handlers were attached, which the cache event
                // subscribed above could not have seen.
                if (Chartboost.hasMoreApps(CBLocation.locationFromName(key)))
                    OnLoad(CBLocation.locationFromName(key));
            }
            else
            {
                Chartboost.didCacheMoreApps -= OnLoad;
                Chartboost.didFailToLoadMoreApps -= OnLoadFail;
                Chartboost.didClickMoreApps -= OnClick;
                Chartboost.didCloseMoreApps -= OnClose;
            }
        }        
        void OnLoad(CBLocation location)
        {
            if (location != CBLocation.locationFromName(key)) return;
            Debug.Log("onLoad: " + key);
            onLoad.Invoke();            
        }
        /// <summary>
        /// Failures for other locations are ignored, and the error value is only logged, not passed
        /// to onLoadFail.
        /// </summary>
        void OnLoadFail(CBLocation location, CBImpressionError error)
        {
            if (location != CBLocation.locationFromName(key)) return;
            Debug.Log("onLoadFail: " + key);
            Debug.Log(error);
            onLoadFail.Invoke();
        }
        void OnShow()
        {
            Debug.Log("OnShow: " + key);
            onShow.Invoke();
        }
        void OnClose(CBLocation location)
        {
            if (location != CBLocation.locationFromName(key)) return;
            Debug.Log("onClose: " + key);
            onClose.Invoke();
        }
        void OnClick(CBLocation location)
        {
            if (location != CBLocation.locationFromName(key)) return;
            Debug.Log("onClick: " + key);
            onClick.Invoke();
        }
        public void Load()
        {
            if (Chartboost.hasMoreApps(CBLocation.locationFromName(key)))
            {
                return;
            }
            Debug.Log("Load: " + key);
            Chartboost.cacheMoreApps(CBLocation.locationFromName(key));
        }

        public void Show()
        {
            if (!Chartboost.hasMoreApps(CBLocation.locationFromName(key))) return;
            Debug.Log("Show: " + key);
            OnShow();
            Chartboost.showMoreApps(CBLocation.locationFromName(key));
        }        
    }
}
