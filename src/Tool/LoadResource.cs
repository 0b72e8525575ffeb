/*
 * Work starts unloading unused assets, then loads everything under each Resources path in paths
 * and logs how many assets each path returned. An empty paths array only triggers the unload.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class LoadResource : MonoBehaviour
    {
        public string[] paths;

        public void Work()
        {
            Resources.UnloadUnusedAssets();
            for (int i = 0; i < paths.Length; i++)
            {
                var assets = Resources.LoadAll(paths[i]);
                Debug.Log("Loaded " + paths[i] + ": " + assets.Length);
            }
        }

    }

}
