using UnityEngine;

namespace xLib.Tool.Transforms
{
    public static class ExtTransform
    {
        /// <summary>
        /// Moves position (Lerp) and rotation (Slerp) the t share of the way toward target.
        /// </summary>
        public static void LerpTo(Transform transform, Transform target, float t)
        {
            transform.position = Vector3.Lerp(transform.position, target.position, t);
            transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, t);
        }

        /// <summary>
        /// Position zero, rotation identity, scale one; local values when local is true.
        /// </summary>
        public static void Reset(this Transform transform, bool local)
        {
            if (local)
            {
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;
            }
            else
            {
                transform.position = Vector3.zero;
                transform.rotation = Quaternion.identity;
            }
            transform.localScale = Vector3.one;
        }
    }
}
