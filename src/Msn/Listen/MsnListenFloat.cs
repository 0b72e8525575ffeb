/*
 * Relays a float Messenger message on key to the onCall event, passing the payload through
 * unchanged. MsnListenBase decides when it subscribes.
 */
namespace xLib.Msn.Listen {

    [UnityEngine.AddComponentMenu("xLib/Msn/Listen/MsnListenFloat")]
    public class MsnListenFloat : MsnListenBase {
        public xLib.xEvent.EventFloat onCall;

        void OnCall(float value) {
            onCall.Invoke(value);
        }

        /// <summary>
        /// The same OnCall method is added and removed, so the removal matches the earlier add.
        /// </summary>
        protected override void Register(bool value) {
            if (value) {
                Messenger<float>.AddListener(key, OnCall);
            } else {
                Messenger<float>.RemoveListener(key, OnCall);
            }
        }
    }
}
