/*
 * Spins this object each frame by speed times MnTime.deltaTime degrees per axis, in the chosen
 * Space.
 */
namespace xLib.Tool.Transforms {
    public class Rotate : UnityEngine.MonoBehaviour {
        public UnityEngine.Vector3 speed;
        public UnityEngine.Space space = UnityEngine.Space.Self;

        void Update() {
            transform.Rotate(speed * MnTime.deltaTime, space);
        }
    }
}
