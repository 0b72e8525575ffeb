/*
 * A serializable holder for an xEvent.EventObject whose Invoke passes its object argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventObject
    {
        public xEvent.EventObject eventClass;
        public void Invoke(object arg0) { eventClass.Invoke(arg0); }
    }
}
