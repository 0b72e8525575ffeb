/*
 * Mirrors this component's enabled state onto three GameObject lists, with the same behaviour in
 * play mode and in the editor.
 */
namespace xLib.RefGroup {
    [UnityEngine.ExecuteInEditMode]
    public class RefGameObject : RefBaseGroup {
        public UnityEngine.GameObject[] True;
        public UnityEngine.GameObject[] Inverse;
        public UnityEngine.GameObject[] False;

        protected override void SetActived(bool value) {
            // On enable, False and Inverse objects are deactivated and True objects are activated.
            // On disable, Inverse objects are activated, True objects are deactivated and False
            // objects are left alone.
            if (value) {
                for (int f = 0; f < False.Length; f++) {
                    False[f].SetActive(false);
                }
            }
            for (int i = 0; i < Inverse.Length; i++) {
                Inverse[i].SetActive(!value);
            }
            for (int t = 0; t < True.Length; t++) {
                True[t].SetActive(value);
            }
        }

        protected override void EditorSetActived(bool value) {
            SetActived(value);
        }
    }
}
