using System;
using System.Collections.Generic;
using UnityEngine;

namespace xLib
{
    /// <summary>
    /// Texts of the current language, read from Resources/Localize/(language), one `key=value` a line.
    /// </summary>
    public class MnLocalize : Singleton<MnLocalize>
    {
        public string language = "English";

        public static Action onLocalize = () => { };

        private Dictionary<string, string> texts = new Dictionary<string, string>();

        protected override void Awake()
        {
            base.Awake();
            if (ins != this)
                return;

            SetLanguage(language);
        }

        /// <summary>
        /// Reads the language's lines, then raises onLocalize.
        /// </summary>
        public void SetLanguage(string value)
        {
            language = value;
            texts = new Dictionary<string, string>();

            TextAsset asset = Resources.Load<TextAsset>("Localize/" + language);
            if (asset == null)
            {
                Debug.LogWarning("MnLocalize: no language " + language);
            }
            else
            {
                string[] lines = asset.text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i].TrimEnd('\r');
                    int index = line.IndexOf('=');
                    if (index <= 0)
                        continue;

                    texts[line.Substring(0, index).Trim()] = line.Substring(index + 1);
                }
            }

            onLocalize();
        }

        /// <summary>
        /// The current language's text for key; the key itself when the language lacks it.
        /// </summary>
        public static string Get(string key)
        {
            string text;
            if (ins && key != null && ins.texts.TryGetValue(key, out text))
                return text;

            return key;
        }
    }
}
