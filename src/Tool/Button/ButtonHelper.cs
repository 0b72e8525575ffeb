/*
 * Declares an empty component, listed in the Add Component menu under the xLib button tools.
 */
using UnityEngine;
using UnityEngine.UI;
using xLib;
using xLib.EventPointer;
using xLib.Save;
using xLib.Tool;
using xLib.Tool.Transforms;

namespace xLib.Tool.Button
{
    [AddComponentMenu("xLib/Tool/Button/ButtonHelper")]
    public class ButtonHelper : MonoBehaviour
    {
    }


}
