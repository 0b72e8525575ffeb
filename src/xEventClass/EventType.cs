/*
 * A generic serializable holder for an xEvent.EventType whose Invoke passes its T argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventType<T>
    {
        public xEvent.EventType<T> eventClass;
        public void Invoke(T arg0) { eventClass.Invoke(arg0); }
    }
}
