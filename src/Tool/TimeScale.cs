/*
 * Sets Time.timeScale directly: 0 freezes scaled time and 1 runs it normally.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class TimeScale : MonoBehaviour
    {
        public void Set(float value)
        {
            Time.timeScale = value;
        }
    }

}
