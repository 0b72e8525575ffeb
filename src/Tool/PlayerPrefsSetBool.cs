/*
 * Stores a bool under key as 1 or 0 and saves PlayerPrefs at once.
 */
namespace xLib.Tool {
    public class PlayerPrefsSetBool : UnityEngine.MonoBehaviour {
        public string key;

        public void Set(bool value) {
            UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0);
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
