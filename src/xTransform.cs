/*
 * Moves, rotates and scales this transform in local space, either relative to a recorded default
 * pose or relative to its current values. Awake records the local position, euler angles and scale
 * as the default, and SetDefault can record them again later. Offset methods set a value to the
 * default plus the argument, so repeating a call gives the same result. Add methods add to the
 * current value, so repeated calls accumulate. Per-axis variants change one axis and write back
 * the other two as they are now.
 */
using UnityEngine;
using System;

namespace xLib.Tool.Transforms
{
    public class xTransform : MonoBehaviour
    {
        [NonSerialized] public Vector3 defaultLocalPosition;
        [NonSerialized] public Vector3 defaultLocalEuler;
        /// <summary>
        /// Starts at one, not zero, and Awake overwrites it with the real scale.
        /// </summary>
        [NonSerialized] public Vector3 defaultLocalScale = Vector3.one;

        /// <summary>
        /// A scratch copy is needed because Transform vector properties return copies, so a single
        /// axis can't be assigned in place and the whole vector must be written back.
        /// </summary>
        Vector3 vectorTemp;

        #region Base

        void Awake()
        {
            SetDefault();
        }

        #endregion

        #region Default

        /// <summary>
        /// Call this again after moving the object to make its current pose the base for later
        /// offsets.
        /// </summary>
        public void SetDefault()
        {
            defaultLocalPosition = transform.localPosition;
            defaultLocalEuler = transform.localEulerAngles;
            defaultLocalScale = transform.localScale;
        }
        /// <summary>
        /// Zero offsets restore all three defaults; for scale this means the recorded scale, not
        /// zero.
        /// </summary>
        public void ResetToDefault()
        {
            LocalPositionOffset(Vector3.zero);
            LocalEulerOffset(Vector3.zero);
            LocalScaleOffset(Vector3.zero);
        }

        #endregion

        #region Offset

        public void LocalPositionOffset(Vector3 value)
        {
            // With a default of (1,0,0) and a value of (0,2,0) the result is (1,2,0), however
            // often the call repeats.
            transform.localPosition = defaultLocalPosition + value;
        }
        public void LocalEulerOffset(Vector3 value)
        {
            // Unity re-derives euler angles from the rotation, so a read-back may differ from what
            // was set; for example, -10 can come back as 350.
            transform.localEulerAngles = defaultLocalEuler + value;
        }
        public void LocalScaleOffset(Vector3 value)
        {
            // The offset is added, not multiplied, so a default of (2,2,2) with (1,0,0) gives
            // (3,2,2).
            transform.localScale = defaultLocalScale + value;
        }
        public void LocalPositionAdd(Vector3 value)
        {
            // Accumulates, so two calls with (0,1,0) raise y by 2.
            transform.localPosition += value;
        }
        public void LocalEulerAdd(Vector3 value)
        {
            // Reads the current angles back from the rotation before adding, so the sum starts
            // from Unity's equivalent form.
            transform.localEulerAngles += value;
        }
        public void LocalScaleAdd(Vector3 value)
        {
            // Nothing clamps the sum, so repeated negative values can reach zero or negative
            // scale.
            transform.localScale += value;
        }

        public void LocalPositionOffsetX(float value)
        {
            // Only x takes its default plus the value; y and z keep their current values, not
            // their defaults.
            vectorTemp = transform.localPosition;
            vectorTemp.x = defaultLocalPosition.x + value;
            transform.localPosition = vectorTemp;
        }
        public void LocalPositionOffsetY(float value)
        {
            vectorTemp = transform.localPosition;
            vectorTemp.y = defaultLocalPosition.y + value;
            transform.localPosition = vectorTemp;
        }
        public void LocalPositionOffsetZ(float value)
        {
            vectorTemp = transform.localPosition;
            vectorTemp.z = defaultLocalPosition.z + value;
            transform.localPosition = vectorTemp;
        }
        public void LocalEulerOffsetX(float value)
        {
            // The two untouched angles are written back as Unity reports them, which may be an
            // equivalent but different triple.
            vectorTemp = transform.localEulerAngles;
            vectorTemp.x = defaultLocalEuler.x + value;
            transform.localEulerAngles = vectorTemp;
        }
        public void LocalEulerOffsetY(float value)
        {
            vectorTemp = transform.localEulerAngles;
            vectorTemp.y = defaultLocalEuler.y + value;
            transform.localEulerAngles = vectorTemp;
        }
        public void LocalEulerOffsetZ(float value)
        {
            vectorTemp = transform.localEulerAngles;
            vectorTemp.z = defaultLocalEuler.z + value;
            transform.localEulerAngles = vectorTemp;
        }
        public void LocalScaleOffsetX(float value)
        {
            vectorTemp = transform.localScale;
            // For example, a default x of 2 and a value of 0.5 give an x scale of 2.5, while y and
            // z stay as they are.
            vectorTemp.x = defaultLocalScale.x + value;
            transform.localScale = vectorTemp;
        }
        public void LocalScaleOffsetY(float value)
        {
            vectorTemp = transform.localScale;
            vectorTemp.y = defaultLocalScale.y + value;
            transform.localScale = vectorTemp;
        }
        public void LocalScaleOffsetZ(float value)
        {
            vectorTemp = transform.localScale;
            vectorTemp.z = defaultLocalScale.z + value;
            transform.localScale = vectorTemp;
        }

        #endregion

        #region Add

        public void LocalPositionAddX(float value)
        {
            // Adds to the current x only, so three calls with 0.5 move it 1.5.
            vectorTemp = transform.localPosition;
            vectorTemp.x += value;
            transform.localPosition = vectorTemp;
        }
        public void LocalPositionAddY(float value)
        {
            vectorTemp = transform.localPosition;
            vectorTemp.y += value;
            transform.localPosition = vectorTemp;
        }
        public void LocalPositionAddZ(float value)
        {
            vectorTemp = transform.localPosition;
            vectorTemp.z += value;
            transform.localPosition = vectorTemp;
        }

        public void LocalEulerAddX(float value)
        {
            // Adds to the angle as Unity currently reports it, so the x it starts from may be an
            // equivalent but different form.
            vectorTemp = transform.localEulerAngles;
            vectorTemp.x += value;
            transform.localEulerAngles = vectorTemp;
        }
        public void LocalEulerAddY(float value)
        {
            vectorTemp = transform.localEulerAngles;
            vectorTemp.y += value;
            transform.localEulerAngles = vectorTemp;
        }
        public void LocalEulerAddZ(float value)
        {
            vectorTemp = transform.localEulerAngles;
            vectorTemp.z += value;
            transform.localEulerAngles = vectorTemp;
        }

        public void LocalScaleAddX(float value)
        {
            // Adds to the current x scale only; nothing stops it reaching zero or below.
            vectorTemp = transform.localScale;
            vectorTemp.x += value;
            transform.localScale = vectorTemp;
        }
        public void LocalScaleAddY(float value)
        {
            vectorTemp = transform.localScale;
            vectorTemp.y += value;
            transform.localScale = vectorTemp;
        }
        public void LocalScaleAddZ(float value)
        {
            vectorTemp = transform.localScale;
            vectorTemp.z += value;
            transform.localScale = vectorTemp;
        }

        #endregion
    }
}
