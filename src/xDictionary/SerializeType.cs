/*
 * Closes the generic KeyValue over bool and bool as a concrete serializable class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xDictionary
{
    [Serializable]
    public class SerializeType : KeyValue<bool, bool> { }
}
