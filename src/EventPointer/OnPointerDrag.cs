/*
 * Turns pointer movement on this UI object into two float events, one per axis. Each press and
 * each drag frame reports the distance moved since the last report, scaled per axis.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using xLib.xEvent;

namespace xLib.EventPointer
{
    public class OnPointerDrag : MonoBehaviour, IDragHandler, IPointerDownHandler
    {
        public float multiplierX = 1;
        public float multiplierY = 1;
        public EventFloat onDeltaX;
        public EventFloat onDeltaY;

        Vector2 deltaValue;
        Vector2 prevValue;

        public void OnDrag(PointerEventData pointer)
        {
            UpdatePoint(pointer);
        }

        public void OnPointerDown(PointerEventData pointer)
        {
            // Resetting the previous point first makes the press itself report a zero delta.
            prevValue = pointer.position;
            UpdatePoint(pointer);
        }

        private void UpdatePoint(PointerEventData pointer)
        {
            // Previous minus current: moving right from x 100 to 110 gives -10, which is then
            // multiplied by multiplierX.
            deltaValue = prevValue - pointer.position;
            prevValue = pointer.position;

            onDeltaX.Invoke(deltaValue.x * multiplierX);
            onDeltaY.Invoke(deltaValue.y * multiplierY);
        }
    }
}
