/*
 * A concrete serializable UnityEvent with an int argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventInt : UnityEvent<int> { }
}
