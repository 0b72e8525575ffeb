/*
 * A concrete serializable UnityEvent with a bool argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventBool : UnityEvent<bool> { }
}
