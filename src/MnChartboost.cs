/*
 * Singleton that starts the Chartboost SDK on Start. keyID and keySign are names looked up in
 * MnIdPlatform rather than the credentials themselves, and autoCache is passed to setAutoCacheAds.
 */
using UnityEngine;

namespace xLib
{
    public class MnChartboost : Singleton<MnChartboost>
    {
        public string keyID = "Chartboost-id";
        public string keySign = "Chartboost-sign";
        public bool autoCache = true;
        // Use this for initialization
        void Start()
        {
            Init();
        }
        void Init()
        {
            Debug.Log("Init MnChartboost");
            ChartboostSDK.Chartboost.CreateWithAppId(MnIdPlatform.GetIdPlatform(keyID), MnIdPlatform.GetIdPlatform(keySign));
            ChartboostSDK.Chartboost.setAutoCacheAds(autoCache);
        }
    }
}
