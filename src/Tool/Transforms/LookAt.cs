/*
 * Turns this object every frame so its forward axis points at target.
 */
namespace xLib.Tool.Transforms {
    public class LookAt : UnityEngine.MonoBehaviour {
        public UnityEngine.Transform target;

        void Update() {
            transform.LookAt(target);
        }
    }
}
