/*
 * A concrete serializable UnityEvent with an object argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventObject : UnityEvent<object> { }
}
