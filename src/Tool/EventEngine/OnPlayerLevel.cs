/*
 * Reports the player's level as both an int and its decimal string whenever SvPlayer.onLevel
 * fires.
 */
using UnityEngine;
using xLib.Save;
using xLib.xEvent;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnPlayerLevel")]
    public class OnPlayerLevel : OnEventBase
    {
        public EventInt eventInt;
        public EventString eventString;

        private void OnCall(int value)
        {
            eventInt.Invoke(value);
            eventString.Invoke(value.ToString());
        }

        protected override void Register(bool value)
        {
            if (value)
            {
                SvPlayer.onLevel += OnCall;
                // Pushes the current MnSave.ins.player.Level straight away, so listeners show a
                // value before the first change arrives.
                OnCall(MnSave.ins.player.Level);
            }
            else
                SvPlayer.onLevel -= OnCall;
        }
    }
}
