/*
 * Starts a build from the object it sits on, either in Start or on an earlier manual TryBuildBase
 * call. It initialises keyPart, then asks every BuilderBase below it, including inactive ones, to
 * build. The ISerializable constructor and GetObjectData store and read nothing.
 */
using System.Runtime.Serialization;
using UnityEngine;
using xLib.xDictionary;

namespace xLib.Builder
{
    [AddComponentMenu("xLib/Builder/BuilderData")]
    [System.Serializable]
    public class BuilderData : MonoBehaviour, ISerializable
    {
        public StringByte keyPart;
        private bool isBuilded;

        private void Start()
        {
            TryBuildBase();
        }

        #region ISerializable

        public BuilderData()
        {
        }

        public BuilderData(SerializationInfo info, StreamingContext context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
        #endregion

        #region Build

        public void TryBuildBase()
        {
            if (isBuilded)
                return;

            // Only the first call does any work, so Start after a manual call, or a second manual
            // call, repeats nothing.
            isBuilded = true;

            keyPart.Init();
            BuilderBase[] component = GetComponentsInChildren<BuilderBase>(true);
            for (int i = 0; i < component.Length; i++)
            {
                component[i].TryBuildBase();
            }
        }
        #endregion
    }

}
