namespace xLib.Tool.Transforms {
    public class SpaceOrigin : UnityEngine.MonoBehaviour {
        public float distance = 1000;

        void FixedUpdate() {
            // Compares squared lengths, so no square root is taken.
            if (transform.position.sqrMagnitude < distance * distance) {
                return;
            }
            // Moves every root object back by this object's position, so this object is at the origin.
            UnityEngine.Vector3 offset = -transform.position;
            foreach (UnityEngine.GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects()) {
                root.transform.position += offset;
            }
        }
    }
}
