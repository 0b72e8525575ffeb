using UnityEngine;
using UnityEngine.UI;
using xLib;
using xLib.Ads;
using xLib.EventPointer;
using xLib.Save;
using xLib.Save.SaveName;
using xLib.Tool;
using xLib.Tool.Transforms;
using xLib.xSystem.xButton;

namespace xLib.Tool.Button
{
    /// <summary>
    /// Empty component; it only adds a menu entry.
    /// </summary>
    [AddComponentMenu("xLib/Tool/Button/ButtonHelper")]
    public class ButtonHelper : MonoBehaviour
    {
    }


}
