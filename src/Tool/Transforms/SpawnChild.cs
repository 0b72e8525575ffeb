/*
 * Keeps one instance of prefab as a child of this object. Spawn destroys any earlier instance,
 * instantiates a new one, parents it here and calls Reset(true) on its transform. Awake spawns
 * once, and the context menus expose both actions in the inspector.
 */
namespace xLib.Tool.Transforms {

    [UnityEngine.AddComponentMenu("xLib/Tool/SpawnChild")]
    public class SpawnChild : UnityEngine.MonoBehaviour {
        public UnityEngine.GameObject prefab;
        UnityEngine.GameObject temp;

        void Awake() {
            Spawn();
        }

        [UnityEngine.ContextMenu("Spawn")]
        void Spawn() {
            Destroy();
            temp = UnityEngine.Object.Instantiate(prefab);
            temp.transform.SetParent(transform);
            temp.transform.Reset(true);
        }

        [UnityEngine.ContextMenu("Destroy")]
        void Destroy() {
            // DestroyImmediate also works in edit mode, where the context menu runs.
            if (temp) {
                UnityEngine.Object.DestroyImmediate(temp);
            }
        }
    }
}
