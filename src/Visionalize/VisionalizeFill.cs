/*
 * Each frame sets the sibling Image's fillAmount to the smoothed value of nameAxis. The Image
 * clamps it to the range 0–1.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeFill")]
    public class VisionalizeFill : Visionalize {
        UnityEngine.UI.Image image;

        void Awake() {
            image = GetComponent<UnityEngine.UI.Image>();
        }

        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxis);
            image.fillAmount = valueSmooth;
        }
    }
}
