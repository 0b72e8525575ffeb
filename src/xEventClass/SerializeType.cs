/*
 * Closes the generic holder EventType in this namespace over bool as a concrete serializable
 * class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class SerializeType : EventType<bool> { }
}
