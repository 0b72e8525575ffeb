/*
 * Reports the player's cash as both an int and its decimal string whenever SvPlayer.onCash fires.
 */
using UnityEngine;
using xLib.Save;
using xLib.xEvent;

namespace xLib.Tool.EventEngine
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnPlayerCash")]
    public class OnPlayerCash : OnEventBase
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
                SvPlayer.onCash += OnCall;
                // Pushes the current MnSave.ins.player.Cash straight away, so listeners show a
                // value before the first change arrives.
                OnCall(MnSave.ins.player.Cash);
            }
            else
                SvPlayer.onCash -= OnCall;
        }
    }
}
