/*
 * Sends a parameterless Messenger message, under a key chosen in the inspector or at call time.
 */
namespace xLib.Msn.Broadcast {

    [UnityEngine.AddComponentMenu("xLib/Msn/Broadcast/MsnBroadcast")]
    public class MsnBroadcast : MsnBroadcastBase {
        public void Broadcast() {
            Messenger.Broadcast(key);
        }

        /// <summary>
        /// Here the argument is the key, and the inherited key field is ignored.
        /// </summary>
        public void BroadcastDynamic(string keyDynamic) {
            Messenger.Broadcast(keyDynamic);
        }
    }
}
