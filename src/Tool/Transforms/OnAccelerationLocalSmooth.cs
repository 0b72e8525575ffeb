/*
 * Reads the smoothed local acceleration of an xRigidTransform, scales it per axis, and sends each
 * axis as a float event. Update, LateUpdate or FixedUpdate run this as their flags pick, and each
 * set flag adds its own call.
 */
using UnityEngine;
using xLib.xEvent;

namespace xLib.Tool.Transforms
{
    public class OnAccelerationLocalSmooth : MonoBehaviour
    {
        public xRigidTransform xRigidTransform;
        public bool onUpdate;
        public bool onLateUpdate;
        public bool onFixedUpdate;
        public Vector3 valueMultiplier = Vector3.one;
        Vector3 valueCurrent;

        public EventFloat onValueX;
        public EventFloat onValueY;
        public EventFloat onValueZ;

        private void OnEnable()
        {
            Setup();
        }

        void Update()
        {
            if (onUpdate)
                Work();
        }

        void LateUpdate()
        {
            if (onLateUpdate)
                Work();
        }

        void FixedUpdate()
        {
            if (onFixedUpdate)
                Work();
        }

        void Setup()
        {
            // An inspector-assigned reference is kept. Otherwise this object and then its parents
            // are searched, and the component disables itself if none is found.
            if (xRigidTransform) return;

            if (!xRigidTransform)
                xRigidTransform = GetComponent<xRigidTransform>();

            if (!xRigidTransform)
                xRigidTransform = GetComponentInParent<xRigidTransform>();

            if (!xRigidTransform)
                enabled = false;
        }

        public void Work()
        {
            // Also stops public calls once Setup has disabled the component for lack of a source.
            if (!enabled) return;

            // Scale multiplies per axis: (2, -4, 1) with multiplier (1, 0.5, 0) gives (2, -2, 0).
            valueCurrent = Vector3.Scale(xRigidTransform.accelerationLocalSmooth, valueMultiplier);
            onValueX.Invoke(valueCurrent.x);
            onValueY.Invoke(valueCurrent.y);
            onValueZ.Invoke(valueCurrent.z);
        }
    }
}
