/*
 * Sends an int Messenger message under the inherited key, with the stored value or a
 * caller-supplied one.
 */
namespace xLib.Msn.Broadcast {

    [UnityEngine.AddComponentMenu("xLib/Msn/Broadcast/MsnBroadcastInt")]
    public class MsnBroadcastInt : MsnBroadcastBase {
        public int value;

        public void Broadcast() {
            Messenger<int>.Broadcast(key, value);
        }

        /// <summary>
        /// Unlike MsnBroadcast.BroadcastDynamic, the argument is the payload, not the key.
        /// </summary>
        public void BroadcastDynamic(int valueDynamic) {
            Messenger<int>.Broadcast(key, valueDynamic);
        }
    }
}
