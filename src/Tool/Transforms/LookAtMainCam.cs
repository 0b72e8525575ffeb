/*
 * Turns this object every frame to face the camera tagged MainCamera.
 */
namespace xLib.Tool.Transforms {
    public class LookAtMainCam : UnityEngine.MonoBehaviour {
        void Update() {
            transform.LookAt(UnityEngine.Camera.main.transform);
        }
    }
}
