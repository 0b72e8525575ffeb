/*
 * OnClick runs the onClick listeners of the Button on this GameObject. The Button is looked up
 * once in Awake, so OnClick needs Awake to have run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace xLib.UI
{
    public class xButton : MonoBehaviour
    {
        Button button;

        #region Base

        void Awake()
        {
            button = GetComponent<Button>();
        }

        #endregion

        #region Event

        public void OnClick()
        {
            button.onClick.Invoke();
        }

        #endregion
    }
}
