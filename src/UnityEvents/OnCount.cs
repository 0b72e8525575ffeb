/*
 * Counts steps and fires onMin or onMax when a step lands exactly on a bound.
 */
using UnityEngine;
using UnityEngine.Events;

namespace xLib.UnityEvents
{
    public class OnCount : MonoBehaviour
    {
        public int valueMin = 0;
        public int valueMax = 1;
        public UnityEvent onMin;
        public UnityEvent onMax;

        private int valueCurrent;

        /// <summary>
        /// Add count
        /// <para>значения: 1, -3</para>
        /// </summary>
        public void AddCount(int value)
        {
            valueCurrent += value;
            // Zero or downward steps check only the minimum, and upward steps only the maximum.
            // With bounds 0..1, +1 fires onMax, but +2 reaches 2 unclamped and fires nothing.
            if (value <= 0 && valueCurrent == valueMin)
                onMin.Invoke();
            else if (value >= 0 && valueCurrent == valueMax)
                onMax.Invoke();
        }
    }
}
