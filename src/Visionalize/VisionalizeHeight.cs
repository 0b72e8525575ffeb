/*
 * Each frame sets the RectTransform's height, measured against its current anchors, to the
 * smoothed axis value. An axis value of 1 with multiplier 200 settles at a height of 200.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeHeight")]
    public class VisionalizeHeight : Visionalize {
        UnityEngine.RectTransform rectTransform;

        void Awake() {
            rectTransform = GetComponent<UnityEngine.RectTransform>();
        }

        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxis);
            rectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Vertical, valueSmooth);
        }
    }
}
