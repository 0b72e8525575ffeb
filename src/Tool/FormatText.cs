/*
 * Fills a sibling Text with front, then the localized string for key formatted with args, then
 * end. This runs on Start and again on every MnLocalize.onLocalize.
 */
using UnityEngine;
using UnityEngine.UI;
using xLib;

namespace xLib.Tool
{
    public class FormatText : MonoBehaviour
    {
        Text text;
        public string key;
        public string front;
        public string end;
        public string[] args;

        void Awake()
        {
            text = GetComponent<Text>();
            MnLocalize.onLocalize += Refresh;
        }

        void Start()
        {
            Refresh();
        }

        private void OnDestroy()
        {
            MnLocalize.onLocalize -= Refresh;
        }

        void Refresh()
        {
            // With a localized "Lv {0}", args ["3"], front "<" and end ">", the text becomes "<Lv
            // 3>".
            text.text = front + string.Format(MnLocalize.Get(key), args) + end;
        }
    }

}
