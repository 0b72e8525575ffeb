/*
 * Relays a string Messenger message on key to the onCall event, passing the payload through
 * unchanged. MsnListenBase decides when it subscribes.
 */
namespace xLib.Msn.Listen {

    [UnityEngine.AddComponentMenu("xLib/Msn/Listen/MsnListenString")]
    public class MsnListenString : MsnListenBase {
        public xLib.xEvent.EventString onCall;

        void OnCall(string value) {
            onCall.Invoke(value);
        }

        /// <summary>
        /// The same OnCall method is added and removed, so the removal matches the earlier add.
        /// </summary>
        protected override void Register(bool value) {
            if (value) {
                Messenger<string>.AddListener(key, OnCall);
            } else {
                Messenger<string>.RemoveListener(key, OnCall);
            }
        }
    }
}
