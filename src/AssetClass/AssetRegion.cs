/*
 * A region component that adds the nativeName, isoCode2, isoCode3 and currency strings to the
 * AssetMainM fields.
 */
using UnityEngine;
using xLib.Asset;

namespace xLib.AssetClass
{
    public class AssetRegion : AssetMainM
    {
        public string nativeName;
        public string isoCode2;
        public string isoCode3;
        public string currency;
    }
}
