/*
 * Adds a delta to the value of the Slider on this GameObject, and the Slider keeps the result
 * within its min and max. The Slider is fetched once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace xLib.UI
{
    public class xSlider : MonoBehaviour
    {
        Slider slider;

        #region Base

        void Awake()
        {
            slider = GetComponent<Slider>();
        }

        #endregion

        #region Event

        public void AddValue(float value)
        {
            slider.value += value;
        }

        #endregion
    }
}
