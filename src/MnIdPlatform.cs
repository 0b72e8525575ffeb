using UnityEngine;
using xLib.Info;

namespace xLib
{
    /// <summary>
    /// Holds the platform ids of adverts and SDKs by key.
    /// </summary>
    public class MnIdPlatform : Singleton<MnIdPlatform>
    {
        public InfoIdPlatform[] info;

        /// <summary>
        /// The id of the entry with key on this platform; null when no entry has it.
        /// </summary>
        public static string GetIdPlatform(string key)
        {
            if (!ins || ins.info == null)
                return null;

            for (int i = 0; i < ins.info.Length; i++)
            {
                if (ins.info[i] != null && ins.info[i].key == key)
                    return ins.info[i].idPlatform;
            }

            return null;
        }
    }
}
