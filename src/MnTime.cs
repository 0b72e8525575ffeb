/*
 * Publishes per-frame time deltas for Update, FixedUpdate and LateUpdate as static fields, each
 * scaled by its own timeScale, which is separate from Unity's Time.timeScale. SetPause switches
 * that scale between 0 and 1 and notifies onPause listeners. Readers see new values only after the
 * singleton's callback for that phase has run in the current frame.
 */
using UnityEngine;
using System;

namespace xLib
{
    public class MnTime : Singleton<MnTime>
    {
        public static bool isPaused    = false;
        /// <summary>
        /// Multiplier applied to the scaled deltas; SetPause overwrites it with 0 or 1, so any
        /// other value set here is lost on the next pause change, e.g. 0.5 becomes 1 after a pause
        /// and resume.
        /// </summary>
        public static float timeScale  = 1.0f;

        /// <summary>
        /// Update.
        /// </summary>
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float smoothDeltaTime;
        public static float smoothUnscaledDeltaTime;
       
        /// <summary>
        /// FixedUpdate.
        /// </summary>
        public static float fixedDeltaTime;
        public static float unscaledFixedDeltaTime;
        public static float smoothFixedDeltaTime;
        public static float smoothUnscaledFixedDeltaTime;
        
        /// <summary>
        /// LateUpdate.
        /// </summary>
        public static float lateDeltaTime;
        public static float unscaledLateDeltaTime;
        public static float smoothLateDeltaTime;
        public static float smoothUnscaledLateDeltaTime;

        /// <summary>
        /// Starts as an empty lambda so SetPause can invoke it without a null check; listeners add
        /// themselves with +=.
        /// </summary>
        public static System.Action<bool> onPause = (a) => { };

        private void Update()
        {
            // Example: a 0.016 s frame with timeScale 0 gives deltaTime 0, while unscaledDeltaTime
            // stays 0.016.
            deltaTime = Time.deltaTime * timeScale;
            unscaledDeltaTime = Time.unscaledDeltaTime;
            smoothDeltaTime = Time.smoothDeltaTime * timeScale;
            smoothUnscaledDeltaTime = Time.smoothDeltaTime;
        }

        private void FixedUpdate()
        {
            fixedDeltaTime = Time.fixedDeltaTime * timeScale;
            unscaledFixedDeltaTime = Time.unscaledDeltaTime;
            smoothFixedDeltaTime = Time.smoothDeltaTime * timeScale;
            smoothUnscaledFixedDeltaTime = Time.smoothDeltaTime;
        }

        private void LateUpdate()
        {
            lateDeltaTime = Time.deltaTime * timeScale;
            unscaledLateDeltaTime = Time.unscaledDeltaTime;
            smoothLateDeltaTime = Time.smoothDeltaTime * timeScale;
            smoothUnscaledLateDeltaTime = Time.smoothDeltaTime;
        }

        /// <summary>
        /// Sets the pause.
        /// </summary>
        /// <param name="status">If set to <c>true</c> status.</param>
        public static void SetPause( bool status )
        {
            // Repeated calls with the same status return here, so onPause fires only on an actual
            // change.
            if (isPaused == status) {
                return;
            }
            
            isPaused = status;
            
            if (isPaused) {
                timeScale = 0f;
            } else {
                timeScale = 1f;
            }
            
            onPause( isPaused );
        }
    }
}
