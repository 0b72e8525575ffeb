/*
 * A concrete serializable UnityEvent with a Vector3 argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventVector3 : UnityEvent<Vector3> { }
}
