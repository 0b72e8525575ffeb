/*
 * Sends Unity Analytics custom events: LogScreen sends an event named Screen with the screen's
 * name under the parameter name, and each LogEvent overload sends the given event with one
 * parameter holding a string or an int.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace xLib
{
    /// <summary>
    /// Sends each log as one custom event with a one-entry dictionary.
    /// </summary>
    public class MnAnalytics : Singleton<MnAnalytics>
    {
        public void LogScreen(string name)
        {
            Analytics.CustomEvent("Screen", new Dictionary<string, object> { { "name", name } });
        }

        public void LogEvent(string name, string parameter, string value)
        {
            Analytics.CustomEvent(name, new Dictionary<string, object> { { parameter, value } });
        }

        public void LogEvent(string name, string parameter, int value)
        {
            Analytics.CustomEvent(name, new Dictionary<string, object> { { parameter, value } });
        }
    }
}
