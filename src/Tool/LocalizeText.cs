/*
 * Keeps a sibling Text set to the localized string for key. The text is refreshed in Start, on
 * each MnLocalize.onLocalize, and on enable when onEnable is set.
 */
using UnityEngine;
using UnityEngine.UI;
using xLib;

namespace xLib.Tool
{
    public class LocalizeText : MonoBehaviour
    {
        Text text;
        public string key;
        public bool onEnable;

        void Awake()
        {
            text = GetComponent<Text>();
            // Subscribed in Awake and removed in OnDestroy, so language changes still reach the
            // text while the object is disabled.
            MnLocalize.onLocalize += Refresh;
        }

        void Start()
        {
            Refresh();
        }

        private void OnEnable()
        {
            if (onEnable)
                Refresh();
        }

        private void OnDestroy()
        {
            MnLocalize.onLocalize -= Refresh;
        }

        void Refresh()
        {
            text.text = MnLocalize.Get(key);
        }

        public void SetKey(string value)
        {
            // Only stores the key; the text changes at the next refresh.
            key = value;
        }

    }

}
