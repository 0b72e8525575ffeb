/*
 * A concrete serializable UnityEvent with a Vector4 argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventVector4 : UnityEvent<Vector4> { }
}
