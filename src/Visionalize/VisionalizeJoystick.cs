/*
 * Each frame moves this object's local position to show a two-axis stick, read from nameAxisX and
 * nameAxisY.
 */
namespace xLib.Visionalize {

    [UnityEngine.AddComponentMenu("xLib/Visionalize/VisionalizeJoystick")]
    public class VisionalizeJoystick : Visionalize {
        public string nameAxisX;
        public string nameAxisY;
        UnityEngine.Vector2 rawVector;
        UnityEngine.Vector2 vector;
        UnityEngine.Vector2 vectorSmooth;

        void Update() {
            Work();
        }

        void Work() {
            GetAxis(nameAxisX);
            rawVector.x = valueRaw;
            GetAxis(nameAxisY);
            rawVector.y = valueRaw;
            // Clamping before scaling keeps diagonals on the unit circle, so raw (1, 1) becomes
            // about (0.707, 0.707) before it is multiplied by multiplier.
            vector = UnityEngine.Vector2.ClampMagnitude(rawVector, 1) * multiplier;
            vectorSmooth = UnityEngine.Vector2.Lerp(vectorSmooth, vector, lerpSpeed * UnityEngine.Time.deltaTime);
            // Assigning a Vector2 sets the local z to 0.
            transform.localPosition = vectorSmooth;
        }
    }
}
