/*
 * Invokes onCondition each time MnLoader raises onLevelLoadStartEarly. OnEventBase's lifecycle
 * decides when the handler is added or removed, so it is never subscribed twice.
 */
using UnityEngine;
using UnityEngine.Events;
using xLib.Tool;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnLevelLoadStartEarly")]
    public class OnLevelLoadStartEarly : OnEventBase
    {
        public UnityEvent onCondition;

        private void OnCall()
        {
            onCondition.Invoke();
        }

        protected override void Register(bool value)
        {
            if (value)
                MnLoader.onLevelLoadStartEarly += OnCall;
            else
                MnLoader.onLevelLoadStartEarly -= OnCall;
        }
    }
}
