/*
 * Sends a float Messenger message under the inherited key, with the stored value or a
 * caller-supplied one.
 */
namespace xLib.Msn.Broadcast {

    [UnityEngine.AddComponentMenu("xLib/Msn/Broadcast/MsnBroadcastFloat")]
    public class MsnBroadcastFloat : MsnBroadcastBase {
        public float value;

        public void Broadcast() {
            Messenger<float>.Broadcast(key, value);
        }

        /// <summary>
        /// Unlike MsnBroadcast.BroadcastDynamic, the argument is the payload, not the key.
        /// </summary>
        public void BroadcastDynamic(float valueDynamic) {
            Messenger<float>.Broadcast(key, valueDynamic);
        }
    }
}
