/*
 * A concrete serializable UnityEvent with a Sprite argument, usable in inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace xLib.xEvent
{
    [Serializable]
    public class EventSprite : UnityEvent<Sprite> { }
}
