// Stand-in for the analytics service (not the service): each event is logged and kept in `sent` for the host to read.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> sent = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData));
            sent.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
        }
    }
}
