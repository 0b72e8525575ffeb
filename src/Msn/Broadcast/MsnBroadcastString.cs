/*
 * Sends a string Messenger message under the inherited key, with the stored value or a
 * caller-supplied one.
 */
namespace xLib.Msn.Broadcast {

    [UnityEngine.AddComponentMenu("xLib/Msn/Broadcast/MsnBroadcastString")]
    public class MsnBroadcastString : MsnBroadcastBase {
        public string value;

        public void Broadcast() {
            Messenger<string>.Broadcast(key, value);
        }

        /// <summary>
        /// Unlike MsnBroadcast.BroadcastDynamic, the argument is the payload, not the key.
        /// </summary>
        public void BroadcastDynamic(string valueDynamic) {
            Messenger<string>.Broadcast(key, valueDynamic);
        }
    }
}
