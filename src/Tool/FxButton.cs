/*
 * Broadcasts the ShotButton message through Messenger on each pointer click on this object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using xLib;

namespace xLib.Tool
{
    public class FxButton : MonoBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            Messenger.Broadcast("ShotButton");
        }
    }
}
