/*
 * A concrete serializable UnityEvent with a Vector2 argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventVector2 : UnityEvent<Vector2> { }
}
