using System;
using System.Collections.Generic;

namespace xLib.xDictionary
{
    /// <summary>
    /// Serializable string to byte table, kept as pairs for the inspector; Init builds the lookup.
    /// </summary>
    [Serializable]
    public class StringByte
    {
        [Serializable]
        public class Pair : KeyValue<string, byte> { }

        public Pair[] pairs;
        [NonSerialized] public Dictionary<string, byte> dictionary;

        /// <summary>
        /// Builds the dictionary from the pairs; a repeated key keeps its last value.
        /// </summary>
        public void Init()
        {
            dictionary = new Dictionary<string, byte>();
            if (pairs == null)
                return;

            for (int i = 0; i < pairs.Length; i++)
            {
                dictionary[pairs[i].key] = pairs[i].value;
            }
        }
    }
}
