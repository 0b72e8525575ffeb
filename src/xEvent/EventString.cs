/*
 * A concrete serializable UnityEvent with a string argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventString : UnityEvent<string> { }
}
