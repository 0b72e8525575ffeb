/*
 * Mirrors the MnTime pause state into events: onCondition gets the bool, then exactly one of
 * onTrue or onFalse runs.
 */
using UnityEngine;
using UnityEngine.Events;
using xLib.Tool;
using xLib.xEvent;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnPaused")]
    public class OnPaused : OnEventBase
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
                MnTime.onPause += OnCall;
                // Called once at registration with the current state, so listeners start in sync
                // instead of waiting for the next change.
                OnCall(MnTime.isPaused);
            }
            else
                MnTime.onPause -= OnCall;
        }
    }

}
