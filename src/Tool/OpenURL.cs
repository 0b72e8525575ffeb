/*
 * Logs a URL and opens it, either the given one or, when no argument is passed, the url field.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class OpenURL : MonoBehaviour
    {
        public string url;

        public void Open()
        {
            Open(url);
        }

        public void Open(string value)
        {
            Debug.Log("OpenURL: " + value);
            Application.OpenURL(value);
        }
    }
}
