/*
 * Builds a tree of builder components once each. The overridable TryBuild step runs first, then
 * every BuilderBase below this object is asked to build too, including inactive ones.
 */
using UnityEngine;

namespace xLib.Builder
{
    [AddComponentMenu("xLib/Builder/BuilderPart")]
    public class BuilderBase : MonoBehaviour
    {
        private bool isBuilded;

        private void Start()
        {
        }

        #region Build

        public void TryBuildBase()
        {
            if (isBuilded)
                return;

            // Set before the child walk because that walk's results include this component, so the
            // call back into this method returns at once.
            isBuilded = true;

            TryBuild();
            TryBuildChild();
        }

        protected virtual void TryBuild()
        {
        }

        private void TryBuildChild()
        {
            BuilderBase[] component = GetComponentsInChildren<BuilderBase>(true);
            for (int i = 0; i < component.Length; i++)
            {
                component[i].TryBuildBase();
            }
        }

        #endregion
    }
}
