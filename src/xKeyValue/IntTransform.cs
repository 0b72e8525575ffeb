/*
 * Closes the generic KeyValue over int keys and Transform values as a concrete serializable class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xKeyValue
{
    [Serializable]
    public class IntTransform : KeyValue<int, Transform> { }
}
