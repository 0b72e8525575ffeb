/*
 * Invokes a configured UnityEvent when MnTurnMatch raises onMatchStart. Register(true) subscribes
 * the handler and Register(false) removes it.
 */
using xLib;

namespace xLib.UnityEvents
{
    public class OnMatchStart : OnBaseRegister
    {
        public uint                              variant;
        public UnityEngine.Events.UnityEvent     onCondition;
        
        private void OnCondition() 
        { 
            // Variant 0 matches any variant, while variant 2 fires only when
            // MnTurnMatch.ins.variant is 2.
            if (variant == 0 || variant == MnTurnMatch.ins.variant)
            {
                onCondition.Invoke(); 
            }
        }
        
        protected override void Register(bool value)
        {
            if (value) { MnTurnMatch.onMatchStart += OnCondition; }
            else       { MnTurnMatch.onMatchStart -= OnCondition; }
        }
    }
}
