/*
 * Invokes eventUnity each time MnLoader raises onLevelLoadFinishLate. OnEventBase decides when the
 * handler is added and removed, so it is subscribed at most once.
 */
using UnityEngine;
using UnityEngine.Events;
using xLib.Tool;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnLevelLoadFinishLate")]
    public class OnLevelLoadFinishLate : OnEventBase
    {
        public UnityEvent eventUnity;

        private void OnCall()
        {
            eventUnity.Invoke();
        }

        protected override void Register(bool value)
        {
            if (value)
                MnLoader.onLevelLoadFinishLate += OnCall;
            else
                MnLoader.onLevelLoadFinishLate -= OnCall;
        }
    }
}
