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
        /// Always returns the Android id, whatever the platform.
        /// </summary>
        public string idPlatform { get { return idAndroid; } }
    }
}
