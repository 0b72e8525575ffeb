/*
 * Each frame sets the local y position to the smoothed axis value and leaves x and z unchanged, so
 * multiplier sets the travel in local units.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeTranslate")]
    public class VisionalizeTranslate : Visionalize {
        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxis);
            var position = transform.localPosition;
            position.y = valueSmooth;
            transform.localPosition = position;
        }
    }
}
