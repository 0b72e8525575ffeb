/*
 * Work invokes onEvent, so other events or code can trigger one configurable UnityEvent.
 */
using UnityEngine;
using UnityEngine.Events;

namespace xLib.Tool
{
    [AddComponentMenu("xLib/Tool/EventHelper/OnEvent")]
    public class OnEvent : MonoBehaviour
    {
        public UnityEvent onEvent;

        public void Work()
        {
            onEvent.Invoke();
        }
    }
}
