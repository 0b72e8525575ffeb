using System;
using UnityEngine;
using UnityEngine.UI;

namespace xLib
{
    public class MnPopup : Singleton<MnPopup>
    {
        public GameObject window;
        public Text textHeaderWindow;
        public Text textInfoWindow;

        /// <summary>
        /// Set by whoever shows the window; called when the window is accepted.
        /// </summary>
        public static Action onAcceptWindow = () => { };

        #region Window
        public void ShowWindow()
        {
            window.SetActive(true);
        }

        public void AcceptWindow()
        {
            window.SetActive(false);
            onAcceptWindow();
        }

        public void CloseWindow()
        {
            window.SetActive(false);
        }
        #endregion
    }
}
