namespace xLib.Tool.Transforms {
    public class SpaceOrigin : UnityEngine.MonoBehaviour {
        public float distance = 1000;

        void FixedUpdate() {
            // Compares squared length, so distance 1000 means about 31.6 units from origin.
            if (transform.position.sqrMagnitude < distance) {
                return;
            }
        }
    }
}
