/*
 * Closes the generic KeyValue over string keys and bool values as a concrete serializable class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xKeyValue
{
    [Serializable]
    public class StringBool : KeyValue<string, bool> { }
}
