/*
 * Each frame sets local scale between vectorMin and vectorMax by the smoothed axis value.
 * Vector3.Lerp clamps the value, so 0.5 gives the midpoint.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeScale")]
    public class VisionalizeScale : Visionalize {
        public UnityEngine.Vector3 vectorMin;
        public UnityEngine.Vector3 vectorMax;

        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxis);
            transform.localScale = UnityEngine.Vector3.Lerp(vectorMin, vectorMax, valueSmooth);
        }
    }
}
