/*
 * Singleton that initialises Unity Ads at Start with the platform id for key. It uses test mode
 * when MnSystemInfo flags a test device.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace xLib
{
	public class MnUnityAds : Singleton<MnUnityAds>
	{
		public string key;
		private string idPlatform;

		private void Start()
		{
			Init();
		}

		private void Init()
		{
			Debug.Log("Init MnUnityAds");
			
			Advertisement.Initialize(MnIdPlatform.GetIdPlatform(key), MnSystemInfo.ins.isTestDevice);
		}
	}
}
