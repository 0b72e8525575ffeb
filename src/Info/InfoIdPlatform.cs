using UnityEngine;
using UnityEngine.Events;

namespace xLib.Info
{
    [System.Serializable]
    public class InfoIdPlatform
    {
        public string key;

        public string idAndroid;
        public string idIOS;

        /// <summary>
        /// The iOS id on iOS, the Android id elsewhere.
        /// </summary>
        public string idPlatform { get { return Application.platform == RuntimePlatform.IPhonePlayer ? idIOS : idAndroid; } }
    }
}
