/*
 * A serializable holder for an xEvent.EventFloat whose Invoke passes its float argument on to that
 * event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventFloat
    {
        public xEvent.EventFloat eventClass;
        public void Invoke(float arg0) { eventClass.Invoke(arg0); }
    }
}
