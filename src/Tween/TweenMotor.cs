using UnityEngine;
using xLib.xEvent;

namespace xLib.Tween
{
    /// <summary>
    /// Runs a normalized time between 0 and 1 over duration seconds and hands each value on. Uses
    /// the engine's Time.deltaTime, as the UI side of the library does, so a tween still runs while
    /// MnTime is paused.
    /// </summary>
    [AddComponentMenu("xLib/Tween/TweenMotor")]
    public class TweenMotor : MonoBehaviour
    {
        public float duration = 1;
        public EventFloat onValue;

        private float normalTime;
        private float normalTarget;
        private bool isPlaying;

        /// <summary>
        /// Runs toward 1 (true) or 0 (false) from where it is, one step each frame.
        /// </summary>
        public void Play(bool value)
        {
            normalTarget = value ? 1 : 0;
            isPlaying = true;
        }

        /// <summary>
        /// Stops and puts the time at 1 (true) or 0 (false) at once.
        /// </summary>
        public void SetNormalTime(bool value)
        {
            isPlaying = false;
            normalTime = value ? 1 : 0;
            onValue.Invoke(normalTime);
        }

        private void Update()
        {
            if (!isPlaying)
                return;

            float step = duration > 0 ? Time.deltaTime / duration : 1;
            normalTime = Mathf.Clamp01(normalTime + (normalTarget == 1 ? step : -step));
            if (normalTime == normalTarget)
                isPlaying = false;

            onValue.Invoke(normalTime);
        }
    }
}
