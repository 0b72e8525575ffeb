/*
 * A serializable holder for an xEvent.EventInt whose Invoke passes its int argument on to that
 * event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventInt
    {
        public xEvent.EventInt eventClass;
        public void Invoke(int arg0) { eventClass.Invoke(arg0); }
    }
}
