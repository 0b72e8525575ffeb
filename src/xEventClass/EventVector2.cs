/*
 * A serializable holder for an xEvent.EventVector2 whose Invoke passes its Vector2 argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventVector2
    {
        public xEvent.EventVector2 eventClass;
        public void Invoke(Vector2 arg0) { eventClass.Invoke(arg0); }
    }
}
