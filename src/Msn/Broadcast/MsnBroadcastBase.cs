/*
 * Holds the message key that the broadcaster subclasses send under.
 */
namespace xLib.Msn.Broadcast {

    [UnityEngine.AddComponentMenu("xLib/Msn/Broadcast/MsnBroadcastBase")]
    public class MsnBroadcastBase : UnityEngine.MonoBehaviour {
        public string key;
    }
}
