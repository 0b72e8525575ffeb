/*
 * Eases a touch input value under key toward the last value passed to SetValue and writes each
 * step to MnInputTouch. Once the eased value arrives, the component disables itself so FixedUpdate
 * stops.
 */
namespace xLib.xInput {

    [UnityEngine.AddComponentMenu("xLib/xInput/InputSmooth")]
    public class InputSmooth : UnityEngine.MonoBehaviour {
        public string key;
        public float lerpSpeed = 1;
        float valueCurrent;
        float valueSmooth;

        void FixedUpdate() {
            Smooth();
        }

        public void SetValue(float value) {
            valueCurrent = value;
            // Enabling the component restarts FixedUpdate after an earlier arrival had stopped it.
            enabled = true;
        }

        void Smooth() {
            if (valueSmooth == valueCurrent) {
                enabled = false;
                return;
            }
            valueSmooth = UnityEngine.Mathf.Lerp(valueSmooth, valueCurrent, lerpSpeed * MnTime.deltaTime);
            // Within 0.1 of the target it snaps, so 0.95 heading toward 1 becomes exactly 1. The
            // equality check on the next step then disables the component.
            if (UnityEngine.Mathf.Abs(valueCurrent - valueSmooth) < .1f) {
                valueSmooth = valueCurrent;
            }
            MnInputTouch.KeySetValue(key, valueSmooth);
        }
    }
}
