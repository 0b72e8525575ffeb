using System.Collections.Generic;

namespace xLib
{
    /// <summary>
    /// One store of named input values: the touch controls write it through MnInputTouch, readers
    /// use KeyGetValue. A key never set reads 0.
    /// </summary>
    public static class MnInput
    {
        internal static Dictionary<string, float> values = new Dictionary<string, float>();

        public static float KeyGetValue(string key)
        {
            float value;
            if (key != null && values.TryGetValue(key, out value))
                return value;

            return 0;
        }
    }

    public static class MnInputTouch
    {
        public static void KeySetValue(string key, float value)
        {
            if (key == null)
                return;

            MnInput.values[key] = value;
        }
    }
}
