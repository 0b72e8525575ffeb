/*
 * Forwards a pause flag from the scene to MnTime.SetPause.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class SetPause : MonoBehaviour
    {
        public void Set(bool value)
        {
            MnTime.SetPause(value);
        }
    }

}
