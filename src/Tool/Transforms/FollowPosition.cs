/*
 * Eases the world position toward target in each ticked update callback, while Snap jumps there at
 * once.
 */
namespace xLib.Tool.Transforms {
    public class FollowPosition : UnityEngine.MonoBehaviour {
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
            // Vector3.Lerp clamps the factor to 0–1. With lerpSpeed 1 and a delta of 0.02, each
            // call closes 2% of the remaining gap, and a factor of 1 or more lands exactly on the
            // target.
            transform.position = UnityEngine.Vector3.Lerp(transform.position, target.position, lerpSpeed * MnTime.deltaTime);
        }

        public void Snap() {
            transform.position = target.position;
        }
    }
}
