/*
 * Standalone Chartboost in-play component that exposes its lifecycle as inspector UnityEvents
 * instead of going through AdvertBase. It listens to the SDK's global cache and failure events
 * from Awake until OnDestroy, drops those for any location other than the one built from key, and
 * reports an already cached ad at registration. Load and Show both query the SDK cache first, so
 * Load never re-requests a cached ad and Show does nothing until one is cached.
 */
using UnityEngine;
using UnityEngine.Events;
using ChartboostSDK;

namespace xLib.Advert.ChartboostAds
{
    public class ChartboostInPlay : MonoBehaviour
    {
        public string key = "CB_InPlay";
        public string location = "Default";
        bool isRegistered;
        public UnityEvent onLoad;
        public UnityEvent onLoadFail;
        public UnityEvent onShow;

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
            // The flag makes registration idempotent, so a repeated call with the same value never
            // adds or removes a handler twice.
            if (isRegistered == value) return;
            isRegistered = value;

            Debug.Log("RegisterEvents: " + key + " " + value);

            if (value)
            {
                Chartboost.didCacheInPlay += OnLoad;
                Chartboost.didFailToLoadInPlay += OnLoadFail;

                if (Chartboost.hasInPlay(CBLocation.locationFromName(key)))
                    OnLoad(CBLocation.locationFromName(key));
            }
            else
            {
                Chartboost.didCacheInPlay -= OnLoad;
                Chartboost.didFailToLoadInPlay -= OnLoadFail;
            }
        }
        void OnLoad(CBLocation location)
        {
            if (location != CBLocation.locationFromName(key)) return;
            Debug.Log("onLoad: " + key);
            onLoad.Invoke();            
        }
        void OnLoadFail(CBLocation location, CBImpressionError error)
        {
            if (location != CBLocation.locationFromName(key)) return;
            Debug.Log("onLoadFail: " + key);
            Debug.Log(error);
            onLoadFail.Invoke();
        }
        void OnShow()
        {
            Debug.Log("onShow: " + key);
            onShow.Invoke();
        }
        public void Load()
        {
            if (Chartboost.hasInPlay(CBLocation.locationFromName(key)))
            {
                return;
            }
            Debug.Log("Load: " + key);
            Chartboost.cacheInPlay(CBLocation.locationFromName(key));
        }
        public void Show()
        {
            if (!Chartboost.hasInPlay(CBLocation.locationFromName(key))) return;
            Debug.Log("Show: " + key);
            // onShow is raised by this component just before the SDK shows the ad, since no SDK
            // show event is subscribed.
            OnShow();
            CBInPlay inPlay = Chartboost.getInPlay(CBLocation.locationFromName(key));
            inPlay.show();
        }
    }
}
