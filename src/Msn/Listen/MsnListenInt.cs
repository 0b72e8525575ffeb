/*
 * Relays an int Messenger message on key to the onCall event, passing the payload through
 * unchanged. MsnListenBase decides when it subscribes.
 */
namespace xLib.Msn.Listen {

    [UnityEngine.AddComponentMenu("xLib/Msn/Listen/MsnListenInt")]
    public class MsnListenInt : MsnListenBase {
        public xLib.xEvent.EventInt onCall;

        void OnCall(int value) {
            onCall.Invoke(value);
        }

        /// <summary>
        /// The same OnCall method is added and removed, so the removal matches the earlier add.
        /// </summary>
        protected override void Register(bool value) {
            if (value) {
                Messenger<int>.AddListener(key, OnCall);
            } else {
                Messenger<int>.RemoveListener(key, OnCall);
            }
        }
    }
}
