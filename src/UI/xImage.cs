/*
 * Sets the sibling Image's fillAmount to value times fillMultiplier, so a multiplier of 0.5 and a
 * value of 1 give 0.5. The Image is fetched in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace xLib.UI
{
    public class xImage : MonoBehaviour
    {
        Image image;

        public float fillMultiplier = 1f;

        #region Base

        void Awake()
        {
            image = GetComponent<Image>();
        }

        #endregion

        #region Event

        public void Fill(float value)
        {
            image.fillAmount = value * fillMultiplier;
        }

        #endregion
    }
}
