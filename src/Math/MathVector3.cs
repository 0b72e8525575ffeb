using UnityEngine;

namespace xLib.Math
{
    public static class MathVector3
    {
        /// <summary>
        /// Per axis: an angle above 180 counts as angle - 360, then it is clamped to [min, max].
        /// </summary>
        public static Vector3 ClampAngle(Vector3 value, Vector3 min, Vector3 max)
        {
            return new Vector3(
                ClampAngle(value.x, min.x, max.x),
                ClampAngle(value.y, min.y, max.y),
                ClampAngle(value.z, min.z, max.z));
        }

        static float ClampAngle(float value, float min, float max)
        {
            if (value > 180)
                value -= 360;

            return Mathf.Clamp(value, min, max);
        }

        /// <summary>
        /// Per axis Mathf.LerpAngle, so each axis turns the short way round.
        /// </summary>
        public static Vector3 LerpAngle(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(
                Mathf.LerpAngle(a.x, b.x, t),
                Mathf.LerpAngle(a.y, b.y, t),
                Mathf.LerpAngle(a.z, b.z, t));
        }
    }
}
