/*
 * Singleton that initialises the Vungle SDK at Start with the id for key. While the component is
 * enabled, it also passes application pause and resume on to the SDK.
 */
using UnityEngine;

namespace xLib
{
	public class MnVungle : Singleton<MnVungle>
	{
		public string key = "Vungle-idAd";

		private void Start()
		{
			Init();
		}

		private void Init()
		{
			Debug.Log("Init MnVungle");
			
			string idPlatform = MnIdPlatform.GetIdPlatform(key);
			
			// The same id is passed for all three arguments.
			Vungle.init(idPlatform, idPlatform, idPlatform);
		}

		private void OnApplicationPause(bool isPaused)
		{
			if (!enabled)
				return;
			
			if (isPaused)
			{
				Vungle.onPause();
			}
			else
			{
				Vungle.onResume();
			}
		}
	}
}
