/*
 * Each frame sets the local z rotation to the smoothed axis value in degrees and keeps x and y. A
 * multiplier of 90 turns a full axis into 90 degrees.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeRotate")]
    public class VisionalizeRotate : Visionalize {
        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxis);
            var euler = transform.localEulerAngles;
            euler.z = valueSmooth;
            transform.localEulerAngles = euler;
        }
    }
}
