/*
 * Sends a bool Messenger message under the inherited key, with the stored value or a
 * caller-supplied one.
 */
namespace xLib.Msn.Broadcast {

    [UnityEngine.AddComponentMenu("xLib/Msn/Broadcast/MsnBroadcastBool")]
    public class MsnBroadcastBool : MsnBroadcastBase {
        public bool value;

        public void Broadcast() {
            Messenger<bool>.Broadcast(key, value);
        }

        /// <summary>
        /// Unlike MsnBroadcast.BroadcastDynamic, the argument is the payload, not the key.
        /// </summary>
        public void BroadcastDynamic(bool valueDynamic) {
            Messenger<bool>.Broadcast(key, valueDynamic);
        }
    }
}
