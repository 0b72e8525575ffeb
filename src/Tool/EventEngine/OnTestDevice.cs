/*
 * Reports whether MnSystemInfo flags this as a test device. On each onTestDevice change,
 * onCondition gets the bool, then either onTrue or onFalse runs.
 */
using UnityEngine;
using UnityEngine.Events;
using xLib.Tool;
using xLib.xEvent;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnTestDevice")]
    public class OnTestDevice : OnEventBase
    {
        public EventBool onCondition;
        public UnityEvent onTrue;
        public UnityEvent onFalse;

        private void OnCall(bool value)
        {
            onCondition.Invoke(value);
            if (value)
                onTrue.Invoke();
            else
                onFalse.Invoke();
        }

        protected override void Register(bool value)
        {
            if (value)
            {
                MnSystemInfo.onTestDevice += OnCall;
                // Sends the current MnSystemInfo.ins.isTestDevice once at registration, so
                // listeners get the state without waiting for a change.
                OnCall(MnSystemInfo.ins.isTestDevice);
            }
            else
                MnSystemInfo.onTestDevice -= OnCall;
        }
    }

}
