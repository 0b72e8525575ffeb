/*
 * A serializable holder for an xEvent.EventString whose Invoke passes its string argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventString
    {
        public xEvent.EventString eventClass;
        public void Invoke(string arg0) { eventClass.Invoke(arg0); }
    }
}
