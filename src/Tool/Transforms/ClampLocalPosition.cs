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
        /// Local position is clamped per axis to min and max; runs only from ticked callbacks or a
        /// direct Work call.
        /// </summary>
        public void Work() {
            transform.localPosition = UnityEngine.Vector3.Min(UnityEngine.Vector3.Max(transform.localPosition, min), max);
        }
    }
}
