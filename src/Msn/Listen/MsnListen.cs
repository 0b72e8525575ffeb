/*
 * Relays a parameterless Messenger message on key to the onCall UnityEvent; MsnListenBase decides
 * when it subscribes.
 */
namespace xLib.Msn.Listen {

    [UnityEngine.AddComponentMenu("xLib/Msn/Listen/MsnListen")]
    public class MsnListen : MsnListenBase {
        public UnityEngine.Events.UnityEvent onCall;

        void OnCall() {
            onCall.Invoke();
        }

        /// <summary>
        /// The same OnCall method is added and removed, so the removal matches the earlier add.
        /// </summary>
        protected override void Register(bool value) {
            if (value) {
                Messenger.AddListener(key, OnCall);
            } else {
                Messenger.RemoveListener(key, OnCall);
            }
        }
    }
}
