/*
 * Keeps its GameObject alive across scene loads; Awake checks dontDestroy once to decide.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class DontDestroyOnLoad : MonoBehaviour
    {
        public bool dontDestroy = true;

        private void Awake()
        {
            if (dontDestroy)
                Object.DontDestroyOnLoad(gameObject);
        }

    }

}
