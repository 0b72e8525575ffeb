/*
 * Closes the generic EventType over bool as a concrete serializable event class.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class SerializeType : EventType<bool> { }
}
