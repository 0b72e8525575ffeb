/*
 * Singleton that configures the AdColony SDK at Start. It also holds the zone of the ad last
 * shown, which the AdColony wrappers compare against to route the SDK's shared callbacks.
 */
using UnityEngine;

namespace xLib
{
    public class MnAdColony : Singleton<MnAdColony>
    {
        [System.NonSerialized]public string currentZone;
        // Use this for initialization
        void Start()
        {
            Init();
        }
        void Init()
        {
            Debug.Log("Init MnAdColony");
            // For version 1.2, this yields "version:1.2,store:google".
            string keys = "version:" + Application.version + ",store:google";
            Debug.Log(keys);
            //  Adcolony-id,Adcolony-Splash,Adcolony-Rewarded
            AdColony.Configure(keys, MnIdPlatform.GetIdPlatform("Adcolony-id"),
                new string[] {
             MnIdPlatform.GetIdPlatform ("Adcolony-Splash"),
            MnIdPlatform.GetIdPlatform ("Adcolony-Rewarded")
                }
            );
        }
    }
}
