/*
 * Forwards the profile sprite to onCondition on every SvProfile.onSprite change, registered
 * through OnEventBase.
 */
using UnityEngine;
using xLib.Save;
using xLib.xEvent;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnProfileSprite")]
    public class OnProfileSprite : OnEventBase
    {
        public EventSprite onCondition;

        private void OnCall(Sprite value)
        {
            onCondition.Invoke(value);
        }

        protected override void Register(bool value)
        {
            if (value)
            {
                SvProfile.onSprite += OnCall;
                // Sends the current MnSave.ins.profile.Sprite at registration, so listeners do not
                // start without an image.
                OnCall(MnSave.ins.profile.Sprite);
            }
            else
                SvProfile.onSprite -= OnCall;
        }
    }
}
