/*
 * Pins the chosen world position axes to the matching components of target in Update and/or
 * FixedUpdate, and leaves the other axes as they are.
 */
namespace xLib.Tool.Transforms {
    public class FreezePosition : UnityEngine.MonoBehaviour {
        public UnityEngine.Vector3 target;
        public bool onUpdate;
        public bool onFixedUpdate;
        UnityEngine.Vector3 temp;
        /// <summary>
        /// Indices 0, 1 and 2 map to x, y and z. Freeze reads all three, so the array needs at
        /// least three entries.
        /// </summary>
        public bool[] freezeAxis = new bool[3];

        void Update() {
            if (onUpdate) {
                Freeze();
            }
        }

        void FixedUpdate() {
            if (onFixedUpdate) {
                Freeze();
            }
        }

        void Freeze() {
            // The value is copied, edited and written back, because position returns a struct
            // whose fields cannot be set in place.
            temp = transform.position;
            if (freezeAxis[0]) {
                temp.x = target.x;
            }
            if (freezeAxis[1]) {
                temp.y = target.y;
            }
            if (freezeAxis[2]) {
                temp.z = target.z;
            }
            transform.position = temp;
        }
    }
}
