/*
 * Binds a Messenger subscription under key to the component lifecycle, while subclasses do the
 * typed add or remove in Register. Awake and OnEnable subscribe, and OnDestroy unsubscribes.
 * OnDisable unsubscribes only when workDisabled is false, so by default a disabled listener still
 * receives messages.
 */
namespace xLib.Msn.Listen {
    [UnityEngine.AddComponentMenu("xLib/Msn/Listen/MsnListenBase")]
    public abstract class MsnListenBase : UnityEngine.MonoBehaviour {
        public string key;
        public bool workDisabled = true;
        private bool isRegistered;

        void Awake() {
            RegisterBase(true);
        }

        void OnEnable() {
            RegisterBase(true);
        }

        void OnDisable() {
            if (workDisabled) {
                return;
            }
            RegisterBase(false);
        }

        void OnDestroy() {
            RegisterBase(false);
        }

        /// <summary>
        /// Public route into the same guarded subscribe and unsubscribe path, used by
        /// MsnRegisterChild.
        /// </summary>
        public void SetAwake(bool value) {
            if (value) {
                Awake();
            } else {
                OnDestroy();
            }
        }

        void RegisterBase(bool value) {
            // isRegistered makes repeated calls no-ops: Awake followed by OnEnable subscribes only
            // once, and a second removal does nothing.
            if (isRegistered == value) {
                return;
            }
            isRegistered = value;
            Register(value);
        }

        /// <summary>
        /// overridable
        /// </summary>
        protected abstract void Register(bool value);
    }
}
