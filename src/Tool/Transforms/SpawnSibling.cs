/*
 * Keeps one instance of prefab as a sibling of this object, with the same local position, Euler
 * angles and scale. Spawn destroys any earlier instance first, so repeated calls leave a single
 * copy. Awake spawns once, and the context menus expose both actions.
 */
namespace xLib.Tool.Transforms {

    [UnityEngine.AddComponentMenu("xLib/Tool/SpawnSibling")]
    public class SpawnSibling : UnityEngine.MonoBehaviour {
        public UnityEngine.GameObject prefab;
        UnityEngine.GameObject temp;

        void Awake() {
            Spawn();
        }

        [UnityEngine.ContextMenu("Spawn")]
        void Spawn() {
            Destroy();
            temp = UnityEngine.Object.Instantiate(prefab);
            // SetParent keeps world position by default, so the local values are copied after it
            // to override that.
            temp.transform.SetParent(transform.parent);
            temp.transform.localPosition = transform.localPosition;
            temp.transform.localEulerAngles = transform.localEulerAngles;
            temp.transform.localScale = transform.localScale;
        }

        [UnityEngine.ContextMenu("Destroy")]
        void Destroy() {
            if (temp) {
                UnityEngine.Object.DestroyImmediate(temp);
            }
        }
    }
}
