/*
 * A concrete serializable UnityEvent with a float argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventFloat : UnityEvent<float> { }
}
