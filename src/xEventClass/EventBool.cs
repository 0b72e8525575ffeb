/*
 * A serializable holder for an xEvent.EventBool whose Invoke passes its bool argument on to that
 * event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventBool
    {
        public xEvent.EventBool eventClass;
        public void Invoke(bool arg0) { eventClass.Invoke(arg0); }
    }
}
