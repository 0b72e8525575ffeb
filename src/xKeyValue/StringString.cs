/*
 * Closes the generic KeyValue over string keys and string values as a concrete serializable class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xKeyValue
{
    [Serializable]
    public class StringString : KeyValue<string, string> { }
}
