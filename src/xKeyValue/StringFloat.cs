/*
 * Closes the generic KeyValue over string keys and float values as a concrete serializable class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xKeyValue
{
    [Serializable]
    public class StringFloat : KeyValue<string, float> { }
}
