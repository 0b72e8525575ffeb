/*
 * A generic UnityEvent subclass that concrete classes such as SerializeType close over one
 * argument type.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventType<T> : UnityEvent<T> { }
}
