/*
 * Closes the generic KeyValue over string keys and int values as a concrete serializable class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xKeyValue
{
    [Serializable]
    public class StringInt : KeyValue<string, int> { }
}
