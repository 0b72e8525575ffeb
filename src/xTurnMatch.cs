/*
 * Lets a scene component call the static MnTurnMatch.LeaveMatch through an instance method.
 */
using UnityEngine;

namespace xLib
{
    public class xTurnMatch : MonoBehaviour
    {
        public void LeaveMatch()
        {
            MnTurnMatch.LeaveMatch();
        }
    }
}
