/*
 * Asks for confirmation through MnPopup and, on accept, records a reset request in PlayerPrefs and
 * quits the application.
 */
using UnityEngine;

namespace xLib.Tool.Button
{
    /// <summary>
    /// Button reset.
    /// </summary>
    [AddComponentMenu("xLib/Tool/Button/ButtonReset")]
    public class ButtonReset : MonoBehaviour
    {
        /// <summary>
        /// Tries the reset.
        /// </summary>
        public void TryReset()
        {
            // The accept callback is assigned before the window is shown, replacing any earlier
            // handler.
            MnPopup.onAcceptWindow = () => 
            {
                OnAccept();
            };

            MnPopup.ins.ShowWindow();
            MnPopup.ins.textHeaderWindow.text = MnLocalize.Get( "Warning" );
            MnPopup.ins.textInfoWindow.text = MnLocalize.Get( "AllDataWillBeDeleted" );
        }
        
        /// <summary>
        /// Accept
        /// </summary>
        public void OnAccept()
        {
            PlayerPrefs.SetInt( "xResetAll", 1 );
            // Saving before Quit writes the flag to disk while the process is still running.
            PlayerPrefs.Save();
            Application.Quit();
        }
    }
}
