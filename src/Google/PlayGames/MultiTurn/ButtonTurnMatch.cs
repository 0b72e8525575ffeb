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
            Singleton<MnTurnMatch>.ins.variant = variant;
            Singleton<MnTurnMatch>.ins.minOpponent = minOpponent;
            Singleton<MnTurnMatch>.ins.maxOpponent = maxOpponent;
            MnTurnMatch.CreateNewMatch();
        }
    }
}
