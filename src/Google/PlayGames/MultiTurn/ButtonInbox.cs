/*
 * Button handler whose click calls MnTurnMatch.AcceptFromInbox.
 */
using UnityEngine;
using UnityEngine.UI;

namespace xLib.Google.PlayGames.MultiTurn
{
    public class ButtonInbox : MonoBehaviour
    {
        public void OnClick()
        {
            MnTurnMatch.AcceptFromInbox();
        }
    }
}
