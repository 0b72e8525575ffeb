/*
 * Base for components that display an input axis. GetAxis reads MnInput, scales the value by
 * multiplier, can take its absolute value, and eases valueSmooth toward the result. Subclasses
 * call it every Update and apply valueSmooth.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/Visionalize")]
    public class Visionalize : UnityEngine.MonoBehaviour {
        public bool isAbs;
        public string nameAxis;
        public float multiplier = 1;
        public float lerpSpeed = 4;
        protected float valueRaw;
        protected float value;
        protected float valueSmooth;

        protected void GetAxis(string axis) {
            valueRaw = MnInput.KeyGetValue(axis);
            value = valueRaw * multiplier;
            if (isAbs) {
                value = UnityEngine.Mathf.Abs(value);
            }
            // The factor is lerpSpeed times Time.deltaTime, so 4 × 0.016 closes about 6.4% of the
            // gap per frame.
            valueSmooth = UnityEngine.Mathf.Lerp(valueSmooth, value, lerpSpeed * UnityEngine.Time.deltaTime);
        }
    }
}
