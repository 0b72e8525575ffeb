/*
 * Mirrors this component's enabled state onto the TweenMotor components found on three GameObject
 * lists. Register, which runs from the base Awake, flattens each list into a cached list of
 * motors. A motor added afterwards is ignored until Register runs again. In play mode each motor
 * gets Play with the state, and in edit mode it gets SetNormalTime with the same state.
 */
namespace xLib.RefGroup {
    public class RefTweenMotor : RefBaseGroup {
        public UnityEngine.GameObject[] True;
        public UnityEngine.GameObject[] Inverse;
        public UnityEngine.GameObject[] False;

        System.Collections.Generic.List<xLib.Tween.TweenMotor> _True = new System.Collections.Generic.List<xLib.Tween.TweenMotor>(0);
        System.Collections.Generic.List<xLib.Tween.TweenMotor> _Inverse = new System.Collections.Generic.List<xLib.Tween.TweenMotor>(0);
        System.Collections.Generic.List<xLib.Tween.TweenMotor> _False = new System.Collections.Generic.List<xLib.Tween.TweenMotor>(0);

        protected override void Register() {
            // Clearing first stops repeated Register calls from duplicating motors.
            _False.Clear();
            for (int i = 0; i < False.Length; i++) {
                // GetComponents collects every TweenMotor on that object itself, not on its
                // children, and adds nothing for an object that has none.
                _False.AddRange(False[i].GetComponents<Tween.TweenMotor>());
            }
            _Inverse.Clear();
            for (int i = 0; i < Inverse.Length; i++) {
                _Inverse.AddRange(Inverse[i].GetComponents<Tween.TweenMotor>());
            }
            _True.Clear();
            for (int i = 0; i < True.Length; i++) {
                _True.AddRange(True[i].GetComponents<Tween.TweenMotor>());
            }
        }

        protected override void SetActived(bool value) {
            // On enable, False motors get false, Inverse motors get true and True motors get true.
            // On disable, Inverse motors get true, True motors get false and False motors are
            // untouched.
            if (value) {
                for (int f = 0; f < _False.Count; f++) {
                    _False[f].Play(false);
                }
            }
            for (int i = 0; i < _Inverse.Count; i++) {
                _Inverse[i].Play(!value);
            }
            for (int t = 0; t < _True.Count; t++) {
                _True[t].Play(value);
            }
        }

        protected override void EditorSetActived(bool value) {
            // Uses the same mapping as SetActived, but through SetNormalTime, for edit mode.
            if (value) {
                for (int f = 0; f < _False.Count; f++) {
                    _False[f].SetNormalTime(false);
                }
            }
            for (int i = 0; i < _Inverse.Count; i++) {
                _Inverse[i].SetNormalTime(!value);
            }
            for (int t = 0; t < _True.Count; t++) {
                _True[t].SetNormalTime(value);
            }
        }
    }
}
