/*
 * A serializable holder for an xEvent.EventVector4 whose Invoke passes its Vector4 argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventVector4
    {
        public xEvent.EventVector4 eventClass;
        public void Invoke(Vector4 arg0) { eventClass.Invoke(arg0); }
    }
}
