/*
 * Relays a bool Messenger message on key to the onCall event, passing the payload through
 * unchanged. MsnListenBase decides when it subscribes.
 */
namespace xLib.Msn.Listen {

    [UnityEngine.AddComponentMenu("xLib/Msn/Listen/MsnListenBool")]
    public class MsnListenBool : MsnListenBase {
        public xLib.xEvent.EventBool onCall;

        void OnCall(bool value) {
            onCall.Invoke(value);
        }

        /// <summary>
        /// The same OnCall method is added and removed, so the removal matches the earlier add.
        /// </summary>
        protected override void Register(bool value) {
            if (value) {
                Messenger<bool>.AddListener(key, OnCall);
            } else {
                Messenger<bool>.RemoveListener(key, OnCall);
            }
        }
    }
}
