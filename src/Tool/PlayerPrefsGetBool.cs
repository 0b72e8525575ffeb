/*
 * Reads a bool stored as an int under key and reports it, first through onCondition and then
 * through onTrue or onFalse.
 */
namespace xLib.Tool {
    public class PlayerPrefsGetBool : UnityEngine.MonoBehaviour {
        public string key;
        public bool value;
        public xLib.xEvent.EventBool onCondition;
        public UnityEngine.Events.UnityEvent onTrue;
        public UnityEngine.Events.UnityEvent onFalse;

        public void Get() {
            // The current value field is the fallback when the key is missing, and the result
            // overwrites it. Any nonzero int counts as true.
            var i = UnityEngine.PlayerPrefs.GetInt(key, value ? 1 : 0);
            value = i != 0;
            onCondition.Invoke(value);
            if (value) {
                onTrue.Invoke();
            } else {
                onFalse.Invoke();
            }
        }
    }
}
