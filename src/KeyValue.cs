using System;

namespace xLib
{
    /// <summary>
    /// Serializable key-value pair; the concrete pairs in xKeyValue and xDictionary derive from it.
    /// </summary>
    [Serializable]
    public class KeyValue< TKey, TValue >
    {
        public TKey key;
        public TValue value;
    }
}
