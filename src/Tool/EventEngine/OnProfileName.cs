/*
 * Forwards the profile name to onCondition on every SvProfile.onName change, registered through
 * OnEventBase.
 */
using UnityEngine;
using xLib.Save;
using xLib.xEvent;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnProfileName")]
    public class OnProfileName : OnEventBase
    {
        public EventString onCondition;

        private void OnCall(string value)
        {
            onCondition.Invoke(value);
        }

        protected override void Register(bool value)
        {
            if (value)
            {
                SvProfile.onName += OnCall;
                // Sends the current MnSave.ins.profile.Name at registration, so listeners do not
                // start out empty.
                OnCall(MnSave.ins.profile.Name);
            }
            else
                SvProfile.onName -= OnCall;
        }
    }
}
