/*
 * Asks MnLoader.ins to load a level by build index or by name, passing true as the second argument
 * in both cases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace xLib.Tool
{
    public class LoadLevel : MonoBehaviour
    {
        public void Load(int level)
        {
            MnLoader.ins.LoadLevel(level, true);
        }

        public void Load(string level)
        {
            MnLoader.ins.LoadLevel(level, true);
        }
    }
}
