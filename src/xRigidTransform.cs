/*
 * Estimates this transform's velocity and acceleration from its positions across fixed steps, in
 * both world and local axes, along with smoothed copies of each. FixedUpdate runs Velocity before
 * Acceleration because acceleration is the difference of the velocity just computed. Both use
 * MnTime.fixedDeltaTime. Reset runs on enable and on start and seeds the previous position from
 * the current one, so the first step measures no jump.
 */
using UnityEngine;
using System;

namespace xLib.Tool.Transforms
{
    public class xRigidTransform : MonoBehaviour
    {
        [Header("Raw")]
        [NonSerialized] public Vector3 velocity;
        [NonSerialized] public Vector3 acceleration;
        [NonSerialized] public Vector3 velocityLocal;
        [NonSerialized] public Vector3 accelerationLocal;

        [NonSerialized] public Vector3 velocitySmooth;
        [NonSerialized] public Vector3 accelerationSmooth;
        [NonSerialized] public Vector3 velocityLocalSmooth;
        [NonSerialized] public Vector3 accelerationLocalSmooth;

        [Header("Cache")]
        Vector3 position;
        Vector3 positionPrevious, velocityPrevious;

        /// <summary>
        /// The smoothing rate per second, which Velocity and Acceleration turn into a fraction per
        /// step.
        /// </summary>
        [Header("Smooth")]
        public float valueLerp = 4;

        #region Base

        void OnEnable()
        {
            Reset();
        }
        void Start()
        {
            Reset();
        }

        void FixedUpdate()
        {
            // No estimate changes while MnTime.isPaused is true, and every field keeps its last
            // value.
            if (MnTime.isPaused) return;

            Velocity();
            Acceleration();
        }

        #endregion

        #region Event

        void Velocity()
        {
            position = transform.position;
            // For example, a move of 0.1 over a step of 0.02 gives 5 units per second.
            velocity = (position - positionPrevious) / MnTime.fixedDeltaTime;
            // Each step moves the smoothed value the fraction valueLerp times dt toward the raw
            // one, so 4 times 0.02 moves it 8%. Vector3.Lerp clamps that fraction at 1, so a
            // fraction of 1 or more means no smoothing.
            velocitySmooth = Vector3.Lerp(velocitySmooth, velocity, valueLerp * MnTime.fixedDeltaTime);
            positionPrevious = position;

            // Uses only rotation to turn the world vector into local axes; scale and position
            // don't affect it.
            velocityLocal = transform.InverseTransformDirection(velocity);
            velocityLocalSmooth = Vector3.Lerp(velocityLocalSmooth, velocityLocal, valueLerp * MnTime.fixedDeltaTime);
        }
        void Acceleration()
        {
            // Finite difference of velocity: going from 5 to 6 over 0.02 gives 50.
            // velocityPrevious is updated only after this use.
            acceleration = (velocity - velocityPrevious) / MnTime.fixedDeltaTime;
            velocityPrevious = velocity;
            accelerationSmooth = Vector3.Lerp(accelerationSmooth, acceleration, valueLerp * MnTime.fixedDeltaTime);

            accelerationLocal = transform.InverseTransformDirection(acceleration);
            accelerationLocalSmooth = Vector3.Lerp(accelerationLocalSmooth, accelerationLocal, valueLerp * MnTime.fixedDeltaTime);
        }

        void Reset()
        {
            position = transform.position; positionPrevious = transform.position;
        }

        #endregion
    }
}
