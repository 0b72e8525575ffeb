/*
 * Public forwarding methods that hand a screen name, or an event with one string or integer
 * parameter, to the shared MnAnalytics.ins instance, so scene objects and events can log
 * analytics.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class AnalyticsHelper : MonoBehaviour
    {
        public void LogScreen(string screenName)
        {
            MnAnalytics.ins.LogScreen(screenName);
        }

        public void LogEvent(string eventName, string parameterName, string parameterValue)
        {
            MnAnalytics.ins.LogEvent(eventName, parameterName, parameterValue);
        }

        public void LogEvent(string eventName, string parameterName, int parameterValue)
        {
            MnAnalytics.ins.LogEvent(eventName, parameterName, parameterValue);
        }
    }
}
