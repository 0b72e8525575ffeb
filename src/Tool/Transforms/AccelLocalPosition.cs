/*
 * On each physics step, offsets the local position of an xTransform by the smoothed local
 * acceleration of an xRigidTransform, scaled per axis. OnEnable fills any unassigned reference
 * from this object and then from its parents. If either reference is still missing, it disables
 * the component, and FixedUpdate then stops running.
 */
namespace xLib.Tool.Transforms {
    public class AccelLocalPosition : UnityEngine.MonoBehaviour {
        public xLib.Tool.Transforms.xTransform xTransform;
        public xLib.Tool.Transforms.xRigidTransform xRigidTransform;
        public UnityEngine.Vector3 valueMultiplier = UnityEngine.Vector3.one;
        UnityEngine.Vector3 valueCurrent;

        void OnEnable() {
            Setup();
        }

        void FixedUpdate() {
            Work();
        }

        void Setup() {
            if (!xTransform) {
                xTransform = GetComponent<xLib.Tool.Transforms.xTransform>();
            }
            if (!xTransform) {
                xTransform = GetComponentInParent<xLib.Tool.Transforms.xTransform>();
            }
            if (!xTransform) {
                enabled = false;
            }
            if (!xRigidTransform) {
                xRigidTransform = GetComponent<xRigidTransform>();
            }
            if (!xRigidTransform) {
                xRigidTransform = GetComponentInParent<xRigidTransform>();
            }
            if (!xRigidTransform) {
                enabled = false;
            }
        }

        void Work() {
            // Vector3.Scale multiplies axis by axis, so acceleration (2, 0, -1) with
            // valueMultiplier (10, 1, 5) gives (20, 0, -5).
            valueCurrent = UnityEngine.Vector3.Scale(xRigidTransform.accelerationLocalSmooth, valueMultiplier);
            xTransform.LocalPositionOffset(valueCurrent);
        }
    }
}
