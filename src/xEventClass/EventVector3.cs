/*
 * A serializable holder for an xEvent.EventVector3 whose Invoke passes its Vector3 argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventVector3
    {
        public xEvent.EventVector3 eventClass;
        public void Invoke(Vector3 arg0) { eventClass.Invoke(arg0); }
    }
}
