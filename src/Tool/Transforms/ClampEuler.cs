/*
 * Clamps the world Euler angles between min and max through MathVector3.ClampAngle. It runs in
 * whichever of Update, LateUpdate and FixedUpdate are ticked, so ticking several flags clamps more
 * than once per frame.
 */
namespace xLib.Tool.Transforms {
    public class ClampEuler : UnityEngine.MonoBehaviour {
        public bool onUpdate;
        public bool onLateUpdate;
        public bool onFixedUpdate;
        public UnityEngine.Vector3 min;
        public UnityEngine.Vector3 max;

        void Update() {
            if (onUpdate) {
                Work();
            }
        }

        void LateUpdate() {
            if (onLateUpdate) {
                Work();
            }
        }

        void FixedUpdate() {
            if (onFixedUpdate) {
                Work();
            }
        }

        /// <summary>
        /// Public, so it can also be called directly when no flag is ticked.
        /// </summary>
        public void Work() {
            transform.eulerAngles = xLib.Math.MathVector3.ClampAngle(transform.eulerAngles, min, max);
        }
    }
}
