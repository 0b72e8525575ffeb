/*
 * Invokes a configured UnityEvent when MnTurnMatch raises onTurnYour. Register(true) subscribes
 * the handler and Register(false) removes it.
 */
using xLib;

namespace xLib.UnityEvents
{
    public class OnTurnYour : OnBaseRegister
    {
        public uint                              variant;
        public UnityEngine.Events.UnityEvent     onCondition;
        
        private void OnCondition() 
        { 
            // Variant 0 matches any variant, while variant 6 fires only when
            // MnTurnMatch.ins.variant is 6.
            if (variant == 0 || variant == MnTurnMatch.ins.variant)
            {
                onCondition.Invoke(); 
            }
        }
        
        protected override void Register(bool value)
        {
            if (value) { MnTurnMatch.onTurnYour += OnCondition; }
            else       { MnTurnMatch.onTurnYour -= OnCondition; }
        }
    }
}
