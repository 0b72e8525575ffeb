namespace xLib.Tool.Transforms {
    public class ClampLocalPosition : UnityEngine.MonoBehaviour {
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
        /// Local position goes through MathVector3.ClampAngle with min and max; runs only from
        /// ticked callbacks or a direct Work call.
        /// </summary>
        public void Work() {
            transform.localPosition = xLib.Math.MathVector3.ClampAngle(transform.localPosition, min, max);
        }
    }
}
