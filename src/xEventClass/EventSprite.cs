/*
 * A serializable holder for an xEvent.EventSprite whose Invoke passes its Sprite argument on to
 * that event's listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.xEventClass
{
    [Serializable]
    public class EventSprite
    {
        public xEvent.EventSprite eventClass;
        public void Invoke(Sprite arg0) { eventClass.Invoke(arg0); }
    }
}
