/*
 * Eases the world Euler angles toward the target's angles through MathVector3.LerpAngle, in each
 * ticked update callback. target must be set before any of them runs.
 */
namespace xLib.Tool.Transforms {
    public class FollowEuler : UnityEngine.MonoBehaviour {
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
            // The factor is lerpSpeed times MnTime.deltaTime, so a lerpSpeed of 1 with a delta of
            // 0.02 gives 0.02 per call.
            transform.eulerAngles = xLib.Math.MathVector3.LerpAngle(transform.eulerAngles, target.eulerAngles, lerpSpeed * MnTime.deltaTime);
        }
    }
}
