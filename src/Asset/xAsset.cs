/*
 * Base data types that pair a byte id with an asset name, in three forms: a plain class, a
 * MonoBehaviour component and a ScriptableObject. AssetMainM adds a price, a tier and a sprite.
 */
using UnityEngine;

namespace xLib.Asset
{
    public class AssetBase
    {
        public byte id;
        public string assetName;
    }
    public class AssetBaseM : MonoBehaviour
    {
        public byte id;
        public string assetName;
    }
    public class AssetBaseS : ScriptableObject
    {
        public byte id;
        public string assetName;
    }

    public class AssetMainM : AssetBaseM
    {
        public int price;
        public byte tier;
        public Sprite sprite;
    }
}
