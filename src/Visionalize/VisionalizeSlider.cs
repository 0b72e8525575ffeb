/*
 * Each frame copies the smoothed axis value into the sibling Slider's value. The Slider keeps that
 * value within its own min and max.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeSlider")]
    public class VisionalizeSlider : Visionalize {
        UnityEngine.UI.Slider slider;

        void Awake() {
            slider = GetComponent<UnityEngine.UI.Slider>();
        }

        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxis);
            slider.value = valueSmooth;
        }
    }
}
