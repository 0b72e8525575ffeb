/*
 * Invokes a configured UnityEvent when MnTurnMatch raises onMatchFinish. Register(true) subscribes
 * the handler and Register(false) removes it.
 */
using xLib;

namespace xLib.UnityEvents
{
    public class OnMatchFinish : OnBaseRegister
    {
        public uint                              variant;
        public UnityEngine.Events.UnityEvent     onCondition;
        
        private void OnCondition() 
        { 
            // Variant 0 matches any variant, while variant 1 fires only when
            // MnTurnMatch.ins.variant is 1.
            if (variant == 0 || variant == MnTurnMatch.ins.variant)
            {
                onCondition.Invoke(); 
            }        
        }

        protected override void Register(bool value)
        {
            if (value) { MnTurnMatch.onMatchFinish += OnCondition; }
            else       { MnTurnMatch.onMatchFinish -= OnCondition; }
        }
    }
}
