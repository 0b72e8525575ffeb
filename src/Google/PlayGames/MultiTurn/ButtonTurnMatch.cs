/*
 * Button handler that copies its inspector-set variant and opponent bounds onto the MnTurnMatch
 * instance and then calls MnTurnMatch.CreateNewMatch.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace xLib.Google.PlayGames.MultiTurn
{
    public class ButtonTurnMatch : MonoBehaviour
    {
        public uint variant = 1;
        public uint minOpponent = 1;
        public uint maxOpponent = 1;
        
        public void OnClick()
        {
            MnTurnMatch.ins.variant = variant;
            MnTurnMatch.ins.minOpponent = minOpponent;
            MnTurnMatch.ins.maxOpponent = maxOpponent;
            MnTurnMatch.CreateNewMatch();
        }
    }
}
