/*
 * Drives every MsnListenBase on this object and its children through SetAwake, subscribing them in
 * Awake and unsubscribing them in OnDestroy.
 */
namespace xLib.Msn.Register {

    [UnityEngine.AddComponentMenu("xLib/Msn/Register/MsnRegisterChild")]
    public class MsnRegisterChild : UnityEngine.MonoBehaviour {
        public bool registerInactive = true;

        void Awake() {
            Register(true);
        }

        void OnDestroy() {
            Register(false);
        }

        void Register(bool value) {
            // When registerInactive is true, listeners on inactive children are included, even
            // though their own Awake has not run.
            var listens = GetComponentsInChildren<Msn.Listen.MsnListenBase>(registerInactive);
            for (int l = 0; l < listens.Length; l++) {
                listens[l].SetAwake(value);
            }
        }
    }
}
