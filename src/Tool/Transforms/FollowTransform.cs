/*
 * Eases this transform toward target through ExtTransform.LerpTo, in each ticked update callback.
 */
namespace xLib.Tool.Transforms {
    public class FollowTransform : UnityEngine.MonoBehaviour {
        public bool onUpdate;
        public bool onLateUpdate;
        public bool onFixedUpdate;
        public UnityEngine.Transform target;
        public float lerpSpeed = 1;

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

        public void Work() {
            // The factor is lerpSpeed times MnTime.deltaTime, so a lerpSpeed of 2 with a delta of
            // 0.02 passes 0.04.
            xLib.Tool.Transforms.ExtTransform.LerpTo(transform, target, lerpSpeed * MnTime.deltaTime);
        }
    }
}
