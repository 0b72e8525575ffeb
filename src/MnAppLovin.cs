/*
 * Singleton that initialises AppLovin and turns the SDK's string events into static Actions that
 * the AppLovin ad wrappers subscribe to. The SDK key is looked up through MnIdPlatform, using key
 * as the name.
 */
using UnityEngine;
using System;

namespace xLib
{
    public class MnAppLovin : Singleton<MnAppLovin>
    {
        /// <summary>
        /// Each Action starts as an empty lambda, so invoking it never fails with no subscribers,
        /// even after every wrapper has unsubscribed.
        /// </summary>
        public static Action onLoadInterstitial = () => { };
        public static Action onLoadFailInterstitial = () => { };
        public static Action onCloseInterstitial = () => { };

        public static Action onLoadRewarded = () => { };
        public static Action onLoadFailRewarded = () => { };
        public static Action onCloseRewarded = () => { };
        public static Action onCompleteRewarded = () => { };

        public string key = "AppLovin-key";
        // Use this for initialization
        void Start()
        {
            Init();
        }
        void Init()
        {
            Debug.Log("Init MnAppLovin");
            string idSdk = MnIdPlatform.GetIdPlatform(key);
            AppLovin.SetSdkKey(idSdk);
            AppLovin.InitializeSdk();
            // The listener is given by GameObject name, so events reach onAppLovinEventReceived
            // only if this object is named MnAppLovin.
            AppLovin.SetUnityAdListener("MnAppLovin");
        }

        private void onAppLovinEventReceived(string value)
        {
            Debug.Log(value);
            // The checks are independent substring tests, not else-if, so one event string could
            // raise several Actions.
            if (value.Contains("LOADEDINTER"))
            {
                onLoadInterstitial();
            }
            if (value.Contains("LOADINTERFAILED"))
            {
                onLoadFailInterstitial();
            }
            if (value.Contains("HIDDENINTER"))
            {
                onCloseInterstitial();
            }

            if (value.Contains("LOADEDREWARDED"))
            {
                onLoadRewarded();
            }
            if (value.Contains("LOADREWARDEDFAILED"))
            {
                onLoadFailRewarded();
            }
            if (value.Contains("HIDDENREWARDED"))
            {
                onCloseRewarded();
            }
            if (value.Contains("REWARDAPPROVEDINFO"))
            {
                onCompleteRewarded();
            }
        }
    }
}
