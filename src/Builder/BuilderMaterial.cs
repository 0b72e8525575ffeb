/*
 * Holds a string key and a byte material number as inspector data, with no behaviour.
 */
using UnityEngine;

namespace xLib.Builder
{
    [AddComponentMenu("xLib/Builder/BuilderMaterial")]
    public class BuilderMaterial : MonoBehaviour
    {
        public string key;
        public byte materialNo;
    }
}
