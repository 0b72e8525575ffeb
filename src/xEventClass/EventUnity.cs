/*
 * A serializable holder for a UnityEvent whose Invoke runs that event's listeners with no
 * argument.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventUnity
    {
        public UnityEvent eventClass;
        public void Invoke() { eventClass.Invoke(); }
    }
}
