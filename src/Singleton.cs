/*
 * Generic base that keeps the first instance of T to run Awake in the static ins and destroys the
 * GameObject of any later, different instance.
 */
using UnityEngine;

namespace xLib
{
    /// <summary>
    /// Singleton
    /// </summary>
    public class Singleton< T > : MonoBehaviour where T : Component
    {
        /// <summary>
        /// The ins.
        /// </summary>
        public static T ins;
        
        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected virtual void Awake()
        {
            // Unity's null check treats a destroyed instance as missing, so a new object can take
            // over ins.
            if (!ins) {
                ins = this as T;
            }
            else if (ins != this) {
                Debug.Log("Deleting: " + name);
                Destroy(gameObject);
            }
        }
    }
}
