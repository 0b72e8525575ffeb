/*
 * Base for components that mirror their own enabled state onto other objects. OnEnable passes true
 * and OnDisable passes false, to SetActived in play mode or to EditorSetActived in edit mode. Both
 * are skipped while canWork is false. ExecuteInEditMode lets these callbacks run in the editor.
 * Awake calls Register first, so subclasses can cache lookups before the first toggle, and the
 * context menu can run Register again.
 */
namespace xLib.RefGroup {
    [UnityEngine.ExecuteInEditMode]
    public class RefBaseGroup : UnityEngine.MonoBehaviour {
        public bool canWork = true;

        protected virtual void Awake() {
            RegisterBase();
        }

        protected virtual void OnEnable() {
            IsActived(true);
        }

        protected virtual void OnDisable() {
            IsActived(false);
        }

        void IsActived(bool value) {
            if (!canWork) {
                return;
            }
            if (UnityEngine.Application.isPlaying) {
                SetActived(value);
            } else {
                EditorSetActived(value);
            }
        }

        [UnityEngine.ContextMenu("RegisterBase")]
        protected void RegisterBase() {
            Register();
        }
        
        protected virtual void Register() {
            
        }
        
        /// <summary>
        /// Both base versions only log, so subclasses override them.
        /// </summary>
        protected virtual void SetActived(bool value) {
            UnityEngine.Debug.Log("SetActived: " + value);
        }

        protected virtual void EditorSetActived(bool value) {
            UnityEngine.Debug.Log("EditorSetActived: " + value);
        }
    }
}
