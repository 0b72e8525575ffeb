/*
 * Turns a UI pointer press into a touch input value: pointer down writes valueTarget under key to
 * MnInputTouch, and pointer up writes 0. The pointer events need an EventSystem and a raycastable
 * graphic or collider on this object.
 */
namespace xLib.xInput {

    [UnityEngine.AddComponentMenu("xLib/xInput/InputPress")]
    public class InputPress : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler {
        public string key;
        public float valueTarget = 1;
        float valueCurrent;

        void OnChange() {
            MnInputTouch.KeySetValue(key, valueCurrent);
        }

        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData pointer) {
            valueCurrent = valueTarget;
            OnChange();
        }

        public void OnPointerUp(UnityEngine.EventSystems.PointerEventData pointer) {
            valueCurrent = 0;
            OnChange();
        }
    }
}
